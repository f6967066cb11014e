/*
 * Appends UTC-timestamped lines to a fixed-name text file in the directory given to SetLogPath,
 * which must be called before Log.
 */
using System;
using System.IO;

namespace Pridavex.ServiceUpdater
{
    public static class Logger
    {
        private static readonly string LogFileName = "Pridavex.ServiceUpdater.txt";
        private static string LogPath;

        public static void SetLogPath(string logPath)
        {
            LogPath = logPath;
        }

        public static void Log(string message)
        {
            // Any failure, such as an unset path, is swallowed so that logging never interrupts
            // the caller.
            try
            {
                File.AppendAllText(Path.Combine(LogPath, LogFileName), "\r\n[" + DateTime.UtcNow + "] " + message);
            }
            catch (Exception)
            {
            }
        }
    }
}
