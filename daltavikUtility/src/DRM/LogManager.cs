using System.IO;

namespace DRM.Utility
{
    /// <summary>
    /// The program's log file.
    /// </summary>
    public static class LogManager
    {
        private static string logFile;

        public static void SetLogFile(string fileName)
        {
            logFile = fileName;
        }

        /// <summary>
        /// Creates the log file, or empties it.
        /// </summary>
        public static void ClearLog()
        {
            File.WriteAllText(logFile, string.Empty);
        }
    }
}
