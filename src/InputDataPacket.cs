/*
 * Holds one request's data as a serializable packet that GetBingQuery receives: identifiers, the
 * selected text, a user signal, and optional static and runtime descriptions of the project. Each
 * description carries its own free-form key/value dictionary. Two helpers join a language and a
 * project type with " AND ". One reads runtime data and prefers the static language, while the
 * other reads static data only. ToString flattens everything, using Utility.GetString for the
 * dictionaries.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#endregion
namespace CommonFramework
{
    [Serializable]
    public class InputDataPacket
    {
        public string RequestId { get; set; }
        public string ClientId { get; set; }
        public string UserSignal { get; set; }
        public string SelectedText { get; set; }
        public StaticInformation StaticUserData { get; set; }
        public RuntimeInformation RuntimeUserData { get; set; }
        
        /// <summary>
        /// Returns an empty string unless RuntimeUserData is set, even when static data exists. The
        /// language is StaticUserData.MainLanguage when that is non-empty, else
        /// RuntimeUserData.CurrentLanguage, and a null there appends nothing. Example: static
        /// language "C#" and runtime project type "WPF" give "C# AND WPF"; with no project type the
        /// result is just "C#".
        /// </summary>
        public string GetCurrentExecutionAssemblyDetails()
        {
            StringBuilder sb = new StringBuilder();
            if (RuntimeUserData != null)
            {
                if (StaticUserData != null &&
                    !string.IsNullOrEmpty(StaticUserData.MainLanguage))
                {
                    sb.Append(StaticUserData.MainLanguage);
                }
                else
                {
                    sb.Append(RuntimeUserData.CurrentLanguage);
                }
                if (!string.IsNullOrEmpty(RuntimeUserData.CurrentProjectType))
                {
                    // The separator is added only after a language was appended, so a lone project
                    // type gets no leading " AND ".
                    if (sb.Length > 0)
                    {
                        sb.Append(" AND ");
                    }
                    sb.Append(RuntimeUserData.CurrentProjectType);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Uses static data only: MainLanguage and ProjectType joined by " AND " when both are
        /// non-empty, either one alone when only one is, and "" when StaticUserData is null or both
        /// are empty.
        /// </summary>
        public string GetStaticAssemblyDetails()
        {
            StringBuilder sb = new StringBuilder();
            if (StaticUserData != null)
            {
                if (!string.IsNullOrEmpty(StaticUserData.MainLanguage))
                {
                    sb.Append(StaticUserData.MainLanguage);
                }
                if (!string.IsNullOrEmpty(StaticUserData.ProjectType))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(" AND ");
                    }
                    sb.Append(StaticUserData.ProjectType);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Builds a semicolon-separated dump in which null values print as nothing after their
        /// label. Any exception is caught and turned into an empty string instead of propagating to
        /// the caller.
        /// </summary>
        public override string ToString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("Request: " + RequestId);
                sb.Append(";Selected: " + SelectedText);
                sb.Append(";ClientId: " + ClientId);
                if (StaticUserData != null)
                {
                    sb.Append(";StaticData =");
                    sb.Append(";MainLang: " + StaticUserData.MainLanguage);
                    sb.Append(";ProjType: " + StaticUserData.ProjectType);
                    // A null Properties dictionary makes GetString return null, which concatenates
                    // as nothing.
                    sb.Append("; KVPs: " + Utility.GetString(StaticUserData.Properties));
                }
                if (RuntimeUserData != null)
                {
                    sb.Append(";RuntimeData =");
                    sb.Append(";MainLang: " + RuntimeUserData.CurrentLanguage);
                    sb.Append(";ProjType: " + RuntimeUserData.CurrentProjectType);
                    sb.Append("; KVPs: " + Utility.GetString(RuntimeUserData.Properties));
                }

                return sb.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
    }

    [Serializable]
    public class StaticInformation
    {
        public string ProjectType { get; set; }
        public string MainLanguage { get; set; }
        public Dictionary<string, string> Properties { get; set; }

        public StaticInformation()
        {
            // Properties starts as an empty dictionary so entries can be added without a null
            // check, though the setter can still replace it with null.
            Properties = new Dictionary<string,string>();
        }
    }

    [Serializable]
    public class RuntimeInformation
    {
        public string CurrentProjectType { get; set; }
        public string CurrentLanguage { get; set; }
        public Dictionary<string, string> Properties { get; set; }

        public RuntimeInformation()
        {
            // Starts with an empty dictionary, as StaticInformation does.
            Properties = new Dictionary<string,string>();
        }
    }
}
