/*
 * Lists five add-in kinds, numbered implicitly from zero in declaration order.
 */
#region Using


#endregion

namespace CommonFramework
{
    public enum BingAddinType
    {
        BingCompilerHelp,
        BingSmartTypeSearch,
        BingCodeFinder,
        BingRuntimeDebugAdvisor,
        BingSearch,

    }
}
