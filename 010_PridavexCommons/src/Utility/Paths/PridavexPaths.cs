using System.Configuration;
using System.IO;

namespace Pridavex.Commons.Utility.Paths
{
    /// <summary>
    /// Folders of the installation, all under the install root named by the appSetting
    /// "PridavexInstallRoot". Every folder is returned with a trailing separator, so callers may
    /// append a file name.
    /// </summary>
    public static class PridavexPaths
    {
        public const string INSTALL_ROOT_SETTING = "PridavexInstallRoot";

        public static string GetPathPridavexRoot()
        {
            string root = ConfigurationManager.AppSettings[INSTALL_ROOT_SETTING];
            if (string.IsNullOrEmpty(root))
            {
                throw new ConfigurationErrorsException(string.Format(
                    "The appSetting '{0}' (install root) is missing from the application configuration.", INSTALL_ROOT_SETTING));
            }
            return WithSeparator(root);
        }

        public static string GetPathUnderInstallRoot(string pathExtension)
        {
            return Under(GetPathPridavexRoot(), pathExtension);
        }

        public static string GetPathKserver()
        {
            return GetPathUnderInstallRoot("Kserver");
        }

        public static string GetPathUserProfiles()
        {
            return GetPathUnderInstallRoot("UserProfiles");
        }

        public static string GetPathMessageSys()
        {
            return GetPathUnderInstallRoot("MessageSys");
        }

        public static string GetPathMessageSysTempFiles()
        {
            return Under(GetPathMessageSys(), "TempFiles");
        }

        public static string GetPathReports()
        {
            return GetPathUnderInstallRoot("Reports");
        }

        public static string GetPathWebPages()
        {
            return GetPathUnderInstallRoot("WebPages");
        }

        public static string GetPathVsaWebService()
        {
            return Under(GetPathWebPages(), "vsaWS");
        }

        public static string GetPathVsaPresService()
        {
            return Under(GetPathWebPages(), "vsaPres");
        }

        public static string GetPathReportCharts()
        {
            return Under(GetPathWebPages(), "ReportCharts");
        }

        public static string GetPathAttachments()
        {
            return Under(GetPathWebPages(), "Attachments");
        }

        public static string GetPathWebManagedFiles()
        {
            return Under(GetPathWebPages(), "ManagedFiles");
        }

        public static string GetPathVSAHiddenFiles()
        {
            return Under(GetPathWebManagedFiles(), "VSAHiddenFiles");
        }

        public static string GetPathVSAPatchFiles()
        {
            return Under(GetPathWebManagedFiles(), "VSAPatchFiles");
        }

        public static string GetPathVSASharedFiles()
        {
            return Under(GetPathWebManagedFiles(), "VSASharedFiles");
        }

        public static string GetPathVSASystemScripts()
        {
            return Under(GetPathWebManagedFiles(), "VSASystemScripts");
        }

        public static string GetPathVSAEventSets()
        {
            return Under(GetPathWebManagedFiles(), "VSAEventSets");
        }

        public static string GetPathVSAMonSetFiles()
        {
            return Under(GetPathWebManagedFiles(), "VSAMonSetFiles");
        }

        private static string Under(string folder, string name)
        {
            return WithSeparator(Path.Combine(folder, name));
        }

        private static string WithSeparator(string folder)
        {
            char last = folder[folder.Length - 1];
            return (last == Path.DirectorySeparatorChar || last == Path.AltDirectorySeparatorChar)
                ? folder
                : folder + Path.DirectorySeparatorChar;
        }
    }
}
