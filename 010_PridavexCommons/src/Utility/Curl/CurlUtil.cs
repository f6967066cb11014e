using Pridavex.Commons.DataAccess.ADO;
using System.Diagnostics;

namespace Pridavex.Commons.Utility.Curl
{
    ///<summary>
    /// CurlUtil
    ///</summary>
    public static class CurlUtil
    {
        /// <summary>
        /// Used whenever maxSeconds is zero or negative.
        /// </summary>
        private const int DEFAULT_MAX_SECONDS = 14400; // 60*60*4 = 4 hours

        ///<summary>
        /// Downloads given resource via curl.
        ///</summary>
        ///<param name="sourceURL"></param>
        ///<param name="destinationPathFileName"></param>
        ///<param name="maxSeconds"></param>
        ///<param name="optionalCurlOptions"></param>
        ///<exception cref="System.Exception">Thrown if curl fails</exception>
        public static void DownloadViaCurl(string sourceURL, string destinationPathFileName, int maxSeconds, string optionalCurlOptions)
        {

            // Check mandatory parameters
            if (string.IsNullOrEmpty(sourceURL))
            {
                throw new System.ArgumentException("Argument sourceURL is missing.");
            }


            if (string.IsNullOrEmpty(destinationPathFileName))
            {
                throw new System.ArgumentException("Argument destinationPathFileName is missing.");
            }


            // Check optional parameters
            int curlSetting = maxSeconds <= 0 ? DEFAULT_MAX_SECONDS : maxSeconds;

            string extraOptions = string.IsNullOrEmpty(optionalCurlOptions) ? string.Empty : optionalCurlOptions;

            // Get proxy
            string proxy = SQLHelper.GetProxyForAgent(Constants.RESERVED_GUID_KSERVER);

            // Prepare curl
            string CURLcmd = Pridavex.Commons.Utility.Paths.PridavexPaths.GetPathWebPages() + @"install\curl.exe";

            // Passed to curl as -m (whole-transfer limit) and -o (output file); -L follows
            // redirects. Extra options are appended unquoted, so they are parsed as separate curl
            // arguments.
            string CurlArg = string.Format("{0}{1} -m {2} -o {3} -L {4}", QuoteArgument(sourceURL), proxy, curlSetting, QuoteArgument(destinationPathFileName), extraOptions);

            string curlError = string.Empty;

            // The wait outlasts curl's own -m limit by a minute, e.g. 14400 s gives 14,460,000 ms,
            // so curl normally ends itself first and reports its own exit code.
            int timeout = curlSetting * 1000 + 60000; // pad the max value with a minute to avoid polling problems

            Process p = new Process { StartInfo = { FileName = CURLcmd, Arguments = CurlArg } };
            p.Start();
            p.WaitForExit(timeout);

            
            // Check expiration
            if (!p.HasExited)
            {
                // Kill only starts termination, so wait for the killed process to end before
                // ExitCode is read.
                p.Kill();
                p.WaitForExit();
                curlError = string.Format("Curl failed to download {0} to {1} in {2} seconds.", sourceURL, destinationPathFileName, curlSetting);
            }

            int exitCode = p.ExitCode;
            p.Close();
            // Check Exit code, zero = success, non-zero = failure
            if (exitCode != 0 && string.IsNullOrEmpty(curlError))
            {
                // A non-zero exit code is reported only when curl was not killed; after a kill
                // the timeout message is raised instead.
                string errorMessage = string.Format("Curl failed to download {0} to {1}  :: Exit Code : {2}", sourceURL, destinationPathFileName, exitCode);
                throw new System.Exception(errorMessage);
            }

            // Check general error
            if (!string.IsNullOrEmpty(curlError))
            {
                throw new System.Exception(curlError);
            }

        }
        
        ///<summary>
        /// Downloads given resource via curl.
        ///</summary>
        ///<param name="sourceURL"></param>
        ///<param name="destinationPathFileName"></param>
        ///<exception cref="System.Exception">Thrown if curl fails</exception>
        public static void DownloadViaCurl(string sourceURL, string destinationPathFileName)
        {
            DownloadViaCurl(sourceURL, destinationPathFileName, 0, null);
        }

        ///<summary>
        /// Downloads given resource via curl.
        ///</summary>
        ///<param name="sourceURL"></param>
        ///<param name="destinationPathFileName"></param>
        ///<param name="maxSeconds"></param>
        ///<exception cref="System.Exception">Thrown if curl fails</exception>
        public static void DownloadViaCurl(string sourceURL, string destinationPathFileName, int maxSeconds)
        {
            DownloadViaCurl(sourceURL, destinationPathFileName, maxSeconds, null);
        }

        ///<summary>
        /// Downloads given resource via curl.
        ///</summary>
        ///<param name="sourceURL"></param>
        ///<param name="destinationPathFileName"></param>
        ///<param name="optionalCurlOptions"></param>
        ///<exception cref="System.Exception">Thrown if curl fails</exception>
        public static void DownloadViaCurl(string sourceURL, string destinationPathFileName, string optionalCurlOptions)
        {
            // maxSeconds 0 selects the four-hour default.
            DownloadViaCurl(sourceURL, destinationPathFileName, 0, optionalCurlOptions);
        }
        
        ///<summary>
        /// Extracts given file(s) from the given CAB file
        ///</summary>
        ///<param name="cabFilename"></param>
        ///<param name="destinationDirectory"></param>
        ///<param name="fileList"></param>
        ///<exception cref="System.Exception">Thrown if extraction fails</exception>
        public static void ExtractFromCab(string cabFilename, string destinationDirectory, string fileList)
        {

            // Check mandatory parameters
            if (string.IsNullOrEmpty(cabFilename))
            {
                throw new System.ArgumentException("Argument cabFilename is missing.");
            }


            if (string.IsNullOrEmpty(destinationDirectory))
            {
                throw new System.ArgumentException("Argument destinationDirectory is missing.");
            }

            if (string.IsNullOrEmpty(fileList))
            {
                throw new System.ArgumentException("Argument fileList is missing.");
            }


            // Fixed limit for extraction; the wait adds a minute to it, giving 3,660,000 ms.
            int maxSeconds = 3600; // hardcode an hour, we are just extracting the file

            // Prepare extract
            string extract = Pridavex.Commons.Utility.Paths.PridavexPaths.GetPathWebPages() + @"ManagedFiles\VSAHiddenFiles\extract.exe";

            // /Y overwrites without prompting and /L names the destination; fileList is passed
            // unquoted so it may hold several names or wildcards.
            string extractArgs = string.Format("/Y /L {0} {1} {2}", QuoteArgument(destinationDirectory), QuoteArgument(cabFilename), fileList);

            string extractError = string.Empty;

            int timeout = maxSeconds * 1000 + 60000; // pad the max value with a minute to avoid polling problems

            Process p = new Process { StartInfo = { FileName = extract, Arguments = extractArgs } };
            p.Start();
            p.WaitForExit(timeout);

            // Check expiration
            if (!p.HasExited)
            {
                p.Kill();
                p.WaitForExit();
                extractError = string.Format("Extract.exe failed to extract {0} from {1} in {2} seconds.", fileList, cabFilename, maxSeconds);
            }

            int exitCode = p.ExitCode;
            p.Close();
            // Check Exit code, zero = success, non-zero = failure
            if (exitCode != 0 && string.IsNullOrEmpty(extractError))
            {
                string errorMessage = string.Format("Extract.exe failed to extract {0} from {1}  :: Exit Code : {2}", fileList, cabFilename, exitCode);
                throw new System.Exception(errorMessage);
            }

            // Check general error
            if (!string.IsNullOrEmpty(extractError))
            {
                throw new System.Exception(extractError);
            }

        }

        ///<summary>
        /// Wraps a single value in quotes so it is passed as one command line argument.
        ///</summary>
        ///<param name="value"></param>
        ///<returns></returns>
        private static string QuoteArgument(string value)
        {
            // Embedded quotes are backslash-escaped so the value stays one argument for the
            // Windows command-line parser.
            string escaped = value.Replace("\"", "\\\"");
            if (escaped.EndsWith("\\"))
            {
                // A trailing backslash is doubled so it does not escape the closing quote, e.g.
                // C:\dir\ becomes "C:\dir\\".
                escaped += "\\";
            }
            return "\"" + escaped + "\"";
        }
        
    }
}
