/*
 * Maps the web server's file paths and URLs. RootPath is read once from the service's ImagePath
 * registry value and cached. MapPath joins that root with a relative path, and MilitaryTime uses
 * it to read a time-format file once. The setters replace the cached values, so later reads skip
 * the registry and file.
 */
using System;

namespace Pridavex.Model.Session
{
    #region VSAServer
    public class VSAServer
    {
        private string _LocalUrl;
        private bool? _MilitaryTime;
        private string _RootPath;
        public bool MilitaryTime
        {
            get
            {
                if (!_MilitaryTime.HasValue)
                {
                    // Holds true only when the file text contains that exact substring; the result
                    // is cached after the first read.
                    _MilitaryTime = (System.IO.File.ReadAllText(MapPath(@"\inc\TimeFmt.txt")).Contains("time24 = true;"));
                }
                return _MilitaryTime.Value;
            }
            set
            {
                _MilitaryTime = value;
            }
        }

        public string RootPath
        {
            get
            {
                if (_RootPath == null)
                {
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine;

                    string path;
                    using (key = key.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Kserver.exe"))
                    {
                        path = (string)key.GetValue("ImagePath");
                    }

                    // For an ImagePath of C:\App\KServer\KServer.exe this yields C:\App\Webpages\;
                    // the case-sensitive match requires a \KServer\ segment in the path.
                    _RootPath = path.Substring(0, path.IndexOf("\\KServer\\")).TrimEnd('\\') + "\\Webpages\\";
                }
                return _RootPath;
            }
            set
            {
                _RootPath = value;
            }
        }
        public string LocalRootUrl
        {
            get { return _LocalUrl; }
            set { _LocalUrl = value; }
        }
        public string MapPath(string relativePath)
        {
            // Root C:\App\Webpages\ and \inc\TimeFmt.txt become C:\App\Webpages\inc\TimeFmt.txt,
            // with exactly one separator.
            return String.Format("{0}\\{1}", RootPath.TrimEnd('\\'), relativePath.TrimStart('\\'));
        }
        public string MapLocalUrl(string relativePath)
        {
            // LocalRootUrl has no default, so it must be set first; root/ and /a give root/a.
            return String.Format("{0}/{1}", LocalRootUrl.TrimEnd('/'), relativePath.TrimStart('/'));
        }
    }
    #endregion
}
