using System;
using System.IO;
using System.Text;
using System.Reflection;

namespace Pridavex.Commons
{
    /// <summary>
    /// Since we use the logging functionality a lot, this class is a basic wrapper around
    /// all the common methods for writing to the debug file.
    /// </summary>
    public class KDebug
    {
        #region CONSTANTS

        /// <summary>
        /// Used when the constructor gets a null or empty id, so every instance still has a file
        /// set to log to.
        /// </summary>
        private const string DEFAULT_DEBUG_CODE = "KDef";
        private const string DEBUG_TEST_SUFFIX = "Test.txt";
        private const string DEBUG_LOG_SUFFIX = "Debug.log";
        /// <summary>
        /// Lower bound enforced by the MaxLogSizeBytes setter; a smaller or negative value is
        /// raised to this.
        /// </summary>
        private const long MIN_LOG_SIZE_BYTES = 5000L;

        #endregion

        #region FIELDS

        private readonly string debugTestFile;
        private readonly string debugFolder;
        private readonly string debugLogFile;
        private long maxLogSizeBytes = 5000000;

        #endregion

        ///<summary>
        /// constructor
        /// <param name="debugId"></param>
        ///</summary>
        public KDebug(string debugId)
        {
            // The id becomes part of three paths, e.g. id "Agent" gives "AgentTest.txt", folder
            // "Agent\" and "Agent\AgentDebug.log" under the debug folder.
            var id = string.IsNullOrEmpty(debugId) ? DEFAULT_DEBUG_CODE : debugId;

            // The test file sits beside the folder, not inside it; its existence alone switches
            // logging on for this id.
            debugTestFile = Constants.PRIDAVEX_DEBUG_FOLDER + id + DEBUG_TEST_SUFFIX;
            debugFolder = Constants.PRIDAVEX_DEBUG_FOLDER + id + @"\";
            debugLogFile = debugFolder + id + DEBUG_LOG_SUFFIX;
        }

        ///<summary>
        /// DebugFolder
        ///</summary>
        public string DebugFolder
        {
            get { return debugFolder; }
        }

        ///<summary>
        /// DebugTestFile
        ///</summary>
        public string DebugTestFile
        {
            get { return debugTestFile; }
        }

        ///<summary>
        /// DebugLogFile
        ///</summary>
        public string DebugLogFile
        {
            get { return debugLogFile; }
        }

        ///<summary>
        /// MaxLogSizeBytes
        ///</summary>
        public long MaxLogSizeBytes
        {
            get { return maxLogSizeBytes; }
            // Values at or below 5000 become 5000, so a zero or negative setting cannot make the
            // log roll over on every write.
            set { maxLogSizeBytes = value > MIN_LOG_SIZE_BYTES ? value : MIN_LOG_SIZE_BYTES; }
        }

        #region LOG

        ///<summary>
        /// WriteToKDebugFile
        /// </summary>
        /// <param name="sourceMb"></param>
        /// <param name="logMessage"></param>
        public void WriteToKDebugFile(System.Reflection.MethodBase sourceMb, string logMessage)
        {
            // Build log entry
            var logFileEntry = new StringBuilder();
            // The first line is the timestamp followed by " (Type.Method)" when a source method is
            // given, or nothing when it is null.
            logFileEntry.AppendFormat("{0}{1}", GetLogTimestamp(), GetSource(sourceMb)).AppendLine();
            logFileEntry.Append("  - ").Append(GetLogData(logMessage)).AppendLine();
            logFileEntry.AppendLine("------------------------------------------------------------------------");

            // Write log entry
            WriteToFile(logFileEntry.ToString());
        }

        ///<summary>
        /// WriteToKDebugFile
        /// </summary>
        /// <param name="logMessage"></param>
        public void WriteToKDebugFile(string logMessage)
        {
            WriteToKDebugFile(null, logMessage);
        }

        /// <summary>
        /// WriteDataToKDebugFile
        /// </summary>
        /// <param name="sourceMb"></param>
        /// <param name="logData"></param>
        public void WriteDataToKDebugFile(System.Reflection.MethodBase sourceMb, string logData)
        {
            // Build log entry
            var logFileEntry = new StringBuilder();
            logFileEntry.AppendLine("========================================================================");
            logFileEntry.AppendFormat("{0}{1}", GetLogTimestamp(), GetSource(sourceMb)).AppendLine();
            logFileEntry.AppendLine("------------------------------------------------------------------------");
            logFileEntry.Append(GetLogData(logData)).AppendLine();
            logFileEntry.AppendLine("========================================================================");

            // Write log entry
            WriteToFile(logFileEntry.ToString());
        }

        /// <summary>
        /// WriteDataToKDebugFile
        /// </summary>
        /// <param name="logData"></param>
        public void WriteDataToKDebugFile(string logData)
        {
            WriteDataToKDebugFile(null, logData);
        }

        ///<summary>
        /// WriteErrorToKDebugFile
        /// </summary>
        /// <param name="sourceMb"></param>
        /// <param name="logMessage"></param>
        /// <param name="ex"></param>
        public void WriteErrorToKDebugFile(System.Reflection.MethodBase sourceMb, string logMessage, Exception ex)
        {
            // If no exception, behave like standard log
            if (ex == null)
            {
                // A null exception falls back to the plain entry format, so callers may pass null
                // without checking.
                WriteToKDebugFile(sourceMb, logMessage);
                return;
            }

            // Build log entry
            var logFileEntry = new StringBuilder();
            logFileEntry.AppendLine(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            logFileEntry.AppendFormat("{0}{1}", GetLogTimestamp(), GetSource(sourceMb)).AppendLine();
            logFileEntry.Append("  - ").Append(GetLogData(logMessage)).AppendLine();
            logFileEntry.AppendLine("------------------------------------------------------------------------");
            logFileEntry.AppendFormat("Exception: {0}", ex.Message).AppendLine();
            // StackTrace is null for an exception that was never thrown; Append then adds nothing
            // and the entry stays well formed.
            logFileEntry.Append(ex.StackTrace).AppendLine();
            logFileEntry.AppendLine("<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<");

            // Write log entry
            WriteToFile(logFileEntry.ToString());
        }

        ///<summary>
        /// WriteErrorToKDebugFile
        /// </summary>
        /// <param name="logMessage"></param>
        /// <param name="ex"></param>
        public void WriteErrorToKDebugFile(string logMessage, Exception ex)
        {
            WriteErrorToKDebugFile(null, logMessage, ex);
        }

        #endregion

        #region PRIVATE METHODS

        ///<summary>
        /// GetLogTimestamp
        /// </summary>
        ///<returns>yyyy-MM-dd HH:mm:ss string</returns>
        private static string GetLogTimestamp()
        {
            // Invariant culture keeps the timestamp layout the same on every server locale, e.g.
            // "2000-01-31 13:05:09".
            return
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss",
                                      System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }

        ///<summary>
        /// GetSource
        /// </summary>
        /// <param name="mb"></param>
        /// <returns>source string</returns>
        private static string GetSource(MethodBase mb)
        {
            string src = string.Empty;

            // Add source name to log entry
            if (mb != null)
            {
                var t = mb.DeclaringType;
                // Methods with no declaring type, such as module-level ones, fall back to
                // "Module/Method".
                src = t == null ? mb.Module.Name + "/" + mb.Name : t.FullName + "." + mb.Name;
                src = " (" + src + ")";
            }

            return src;
        }

        ///<summary>
        /// GetLogData
        /// </summary>
        /// <param name="logData"></param>
        /// <returns></returns>
        private static string GetLogData(string logData)
        {
            // Null and empty messages are logged with a fixed placeholder so the entry never has a
            // blank data line.
            return string.IsNullOrEmpty(logData) ? "No data provided" : logData;
        }

        ///<summary>
        /// WriteToFile
        /// </summary>
        /// <param name="logFileEntry"></param>
        private void WriteToFile(string logFileEntry)
        {
            // Write log entry to file
            if (!File.Exists(debugTestFile) || string.IsNullOrEmpty(logFileEntry)) return;

            PrepareForWriteToFile();

            // FileShare.ReadWrite lets other processes and instances keep the log open for reading
            // or appending while this write runs.
            using (var fs = new FileStream(debugLogFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                using (var sw = new StreamWriter(fs))
                {
                    sw.Write(logFileEntry);
                    sw.Flush();
                }
            }
        }

        ///<summary>
        /// PrepareForWriteToFile
        /// </summary>
        private void PrepareForWriteToFile()
        {
            // Create folder if necessary
            if (!Directory.Exists(debugFolder))
                Directory.CreateDirectory(debugFolder);

            // Roll over the log file when it grows too large (we keep one previous for reference)
            var fi = new FileInfo(debugLogFile);
            // The size check runs before the write, so a file can exceed the limit by up to one
            // entry before it is rolled.
            if (!fi.Exists || fi.Length <= maxLogSizeBytes) return; // nothing to do

            // Only one older generation is kept: the previous ".1" file is deleted before the
            // current log is moved onto that name.
            var previousLogFile = debugLogFile + ".1";
            try
            {
                if (File.Exists(previousLogFile)) File.Delete(previousLogFile);
                File.Move(debugLogFile, previousLogFile);
            }
            catch (IOException)
            {
                // Another writer rolled the log at the same time; the entry is appended to the current file.
            }
        }

        #endregion
    }

}
