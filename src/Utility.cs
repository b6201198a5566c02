/*
 * Gathers static helpers that share no state beyond their fields and one regex. It holds WCF
 * limits and a factory that builds an unsecured NetTcpBinding from them, plus string constants and
 * a dictionary flattener used by InputDataPacket.ToString. A camel-case splitter and a parser that
 * cuts a method signature into return type, name and parameter list complete it. The limits are
 * public static fields that are not readonly, so assigning them before calling
 * GetDefaultNetTcpBindingWCF changes every binding built afterwards.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.ServiceModel;

#endregion

namespace CommonFramework
{
    public class Utility
    {
        /// <summary>
        /// Every alternative is zero-width, so Replace inserts a space without removing characters.
        /// The alternatives split before the last capital of an acronym that is followed by a
        /// lowercase letter, before a capital that follows a non-capital, and between a letter and
        /// a following non-letter. Example: "XMLHttpRequest2" becomes "XML Http Request 2".
        /// </summary>
        private static Regex camelCaseBoundaries = new Regex(@"
                (?<=[A-Z])(?=[A-Z][a-z]) |
                 (?<=[^A-Z])(?=[A-Z]) |
                 (?<=[A-Za-z])(?=[^A-Za-z])", RegexOptions.IgnorePatternWhitespace);

        #region WCF Constants

        /// <summary>
        /// The buffer pool is capped at 0x10000000 bytes (256 MiB), and buffers and received
        /// messages at 0x800000 bytes (8 MiB).
        /// </summary>
        public static long SERVER_MAX_BUFFER_POOL_SIZE = 0x10000000;
        public static int SERVER_MAX_BUFFER_SIZE = 0x800000;
        public static int SERVER_LISTEN_BACKLOG = 100;
        public static int MAXIMUM_CHANNELS_ALLOWED = 500;
        /// <summary>
        /// Opening may take two minutes, and sending and receiving each use the five-minute request
        /// timeout.
        /// </summary>
        public static TimeSpan SERVER_OPEN_TIMEOUT = new TimeSpan(0, 2, 0);
        public static TimeSpan SERVER_REQUEST_TIMEOUT = new TimeSpan(0, 5, 0);

        #endregion

        public class Constants
        {
            public static string ExceptionMesage = "ExceptionMessage";
            public static string ExceptionCode = "ExceptionCode";
            public static string StackTraceJson = "StackTraceJson";
            public static string InnerException = "InnerException";

            public static string ProjectTypeGuid = "ProjectTypeGuid";
            public static string CurrentLine = "CurrentLine";
            public static string NeighbourhoodLines = "NeighbourhoodLines";
            /// <summary>
            /// A search filter of site: operators joined by OR, so a query that includes it matches
            /// any one of the listed domains.
            /// </summary>
            public static string CodeSites = "site:microsoft.com OR site:msdn.com OR site:dotnetperls.com OR site:stackoverflow.com OR site:asp.net OR site:experts-exchange.com OR site:codeproject.com OR site:codeplex.com OR site:geeksforgeeks.org";
        }

        /// <summary>
        /// Builds a new binding on each call with security turned off and the limits above.
        /// MaxReceivedMessageSize reuses the buffer size because WCF requires the two to match in
        /// buffered transfer mode.
        /// </summary>
        public static NetTcpBinding GetDefaultNetTcpBindingWCF()
        {
            NetTcpBinding tcp = new NetTcpBinding(SecurityMode.None)
            {
                MaxBufferPoolSize = SERVER_MAX_BUFFER_POOL_SIZE,
                MaxBufferSize = SERVER_MAX_BUFFER_SIZE,
                MaxReceivedMessageSize = SERVER_MAX_BUFFER_SIZE,
                ListenBacklog = SERVER_LISTEN_BACKLOG,
                MaxConnections = MAXIMUM_CHANNELS_ALLOWED,
                OpenTimeout = SERVER_OPEN_TIMEOUT,
                ReceiveTimeout = SERVER_REQUEST_TIMEOUT,
                SendTimeout = SERVER_REQUEST_TIMEOUT
            };
            return tcp;
        }

        /// <summary>
        /// Emits ";key=value" for each entry in the dictionary's enumeration order, so a non-empty
        /// result starts with a separator. Example: {a=1, b=2} gives ";a=1;b=2". An empty
        /// dictionary gives "" and a null one gives null.
        /// </summary>
        public static string GetString(Dictionary<string, string> dict)
        {
            if (dict != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var kvp in dict)
                {
                    sb.Append(";" + kvp.Key + "=" + kvp.Value);
                }
                return sb.ToString();
            }
            return null;
        }

        

        /// <summary>
        /// Null or empty input returns null rather than an empty string. Otherwise a space is
        /// inserted at each boundary the regex finds.
        /// </summary>
        public static string GetReadableStringFromCamelCase(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            return camelCaseBoundaries.Replace(str, " ");
        }

        /// <summary>
        /// Cuts the signature at its first '(', its first ')' and the last space before the '('.
        /// The return type runs from just past the first modifier found, checked in the order
        /// static, public, private, protected, or from index 0, up to that space. The name runs
        /// from that space, which it keeps, to the '(', and the parameters lie between the
        /// brackets. Example: "public static int Add(int a, int b)" gives returnType " int", fName
        /// " Add" and parameterss "int a, int b".
        /// </summary>
        public static void FunctionBreakup(string functionName, out string returnType , out string fName, out string parameterss)
        {
            fName = null;
            returnType = null;
            parameterss = null;
            if(!string.IsNullOrEmpty(functionName))
            {
                try
                {
                    int roundBracketStartIndex = functionName.IndexOf('(');
                    int roundBracketEndIndex = functionName.IndexOf(')');
                    // Searches backward from the '(' index; with no '(' the start index is -1,
                    // which throws on a non-empty string and leads to the catch.
                    int nameEndIndex = functionName.LastIndexOf (' ', roundBracketStartIndex );
                    
                    // "static" is looked for first, so in "public static" the return type begins
                    // after "static", not after "public".
                    int returnTypeEndIndex = functionName.IndexOf("static");
                    if (returnTypeEndIndex >= 0)
                    {
                        returnTypeEndIndex += 6;
                    }
                    if (returnTypeEndIndex < 0)
                    {
                        returnTypeEndIndex =functionName.IndexOf("public");
                        if (returnTypeEndIndex >= 0)
                        {
                            returnTypeEndIndex += 6;
                        }
                    }
                    if (returnTypeEndIndex < 0)
                    {
                        returnTypeEndIndex =functionName.IndexOf("private");
                        if (returnTypeEndIndex >= 0)
                        {
                            returnTypeEndIndex += 7;
                        }
                    }
                    if (returnTypeEndIndex < 0)
                    {
                        returnTypeEndIndex = functionName.IndexOf("protected");
                        if (returnTypeEndIndex >= 0)
                        {
                            returnTypeEndIndex += 9;
                        }
                    }
                    // With no modifier found, the return type starts at the beginning of the
                    // string.
                    if (returnTypeEndIndex == -1)
                    {
                        returnTypeEndIndex = 0;
                    }
                    if (returnTypeEndIndex >= 0)
                    {
                        returnType = functionName.Substring(returnTypeEndIndex, nameEndIndex - returnTypeEndIndex);
                    }
                    if(roundBracketStartIndex >0)
                    {
                        fName = functionName.Substring(nameEndIndex , roundBracketStartIndex - nameEndIndex);
                        if (roundBracketEndIndex > 0)
                        {
                            parameterss = functionName.Substring(roundBracketStartIndex + 1, roundBracketEndIndex - roundBracketStartIndex - 1);
                        }
                    }
                }
                catch (Exception e)
                {
                    // On any failure, such as no '(' or no space before it, the whole input
                    // becomes the name, and returnType and parameterss keep whatever was assigned
                    // before the throw.
                    Console.WriteLine(e.ToString());
                    fName = functionName;
                }
            }
        }
    }
}
