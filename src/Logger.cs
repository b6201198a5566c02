#region Using


#endregion

namespace CommonFramework
{
    public class Logger
    {
        /// <summary>
        /// Has no body, so calls have no effect.
        /// </summary>
        public static  void AppendLog(string str)
        {
        }
    }
}
