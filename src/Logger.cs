#region Using

using System;
using System.IO;

#endregion

namespace CommonFramework
{
    public class Logger
    {
        /// <summary>
        /// The back end's log file, beside the program.
        /// </summary>
        public static string LogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Backend.log");

        private static readonly object logLock = new object();

        /// <summary>
        /// Appends the string as one line to the log file.
        /// </summary>
        public static  void AppendLog(string str)
        {
            lock (logLock)
            {
                File.AppendAllText(LogFilePath, str + Environment.NewLine);
            }
        }
    }
}
