#region Using

using System.Linq;

#endregion

namespace CommonFramework
{
    /// <summary>
    /// The back end's implementation of IVSBingContract.
    /// </summary>
    public class VSBingService : IVSBingContract
    {
        /// <summary>
        /// Logs the request, then joins the selected text, the language and project-type filter
        /// (runtime, else static) and the code-site filter with single spaces, leaving out empty
        /// parts.
        /// </summary>
        public string GetBingQuery(InputDataPacket dataPacket)
        {
            Logger.AppendLog(dataPacket.ToString());
            string details = dataPacket.GetCurrentExecutionAssemblyDetails();
            if (string.IsNullOrEmpty(details))
            {
                details = dataPacket.GetStaticAssemblyDetails();
            }
            string[] parts = { dataPacket.SelectedText, details, "(" + Utility.Constants.CodeSites + ")" };
            return string.Join(" ", parts.Where(part => !string.IsNullOrEmpty(part)));
        }

        public void PostClickLog(string clicData)
        {
            Logger.AppendLog(clicData);
        }
    }
}
