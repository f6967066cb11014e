/*
 * Injectable service form of the static PridavexPaths helpers: each method forwards to the
 * same-named static method and returns its result unchanged. Callers can depend on
 * IPridavexPathLocator and substitute another implementation, while every path rule, lookup and
 * failure comes from PridavexPaths. No caching or validation happens in this class, so each call
 * asks PridavexPaths afresh.
 */
using Pridavex.Commons.Utility.Paths;
using Pridavex.VSA2.Commons.IoCHelpers;

namespace Pridavex.VSA2.Commons.VSA
{
    public class PridavexPathLocator : ServiceBase, IPridavexPathLocator
    {
        public string GetPathPridavexRoot()
        {
            // Install root as PridavexPaths resolves it; the other folders are not composed from
            // this value here but fetched separately.
            return PridavexPaths.GetPathPridavexRoot();
        }

        public string GetPathKserver()
        {
            return PridavexPaths.GetPathKserver();
        }

        public string GetPathUserProfiles()
        {
            return PridavexPaths.GetPathUserProfiles();
        }

        public string GetPathVsaWebService()
        {
            return PridavexPaths.GetPathVsaWebService();
        }

        public string GetPathVsaPresService()
        {
            return PridavexPaths.GetPathVsaPresService();
        }

        public string GetPathWebPages()
        {
            return PridavexPaths.GetPathWebPages();
        }

        public string GetPathReportCharts()
        {
            return PridavexPaths.GetPathReportCharts();
        }

        public string GetPathMessageSys()
        {
            return PridavexPaths.GetPathMessageSys();
        }

        public string GetPathMessageSysTempFiles()
        {
            // Temporary-files folder of the message system, obtained separately from
            // GetPathMessageSys rather than built from it.
            return PridavexPaths.GetPathMessageSysTempFiles();
        }

        public string GetPathReports()
        {
            return PridavexPaths.GetPathReports();
        }

        public string GetPathWebManagedFiles()
        {
            return PridavexPaths.GetPathWebManagedFiles();
        }

        public string GetPathVSAHiddenFiles()
        {
            return PridavexPaths.GetPathVSAHiddenFiles();
        }

        public string GetPathVSAPatchFiles()
        {
            return PridavexPaths.GetPathVSAPatchFiles();
        }

        public string GetPathVSASharedFiles()
        {
            return PridavexPaths.GetPathVSASharedFiles();
        }

        public string GetPathVSASystemScripts()
        {
            return PridavexPaths.GetPathVSASystemScripts();
        }

        public string GetPathVSAEventSets()
        {
            return PridavexPaths.GetPathVSAEventSets();
        }

        public string GetPathVSAMonSetFiles()
        {
            return PridavexPaths.GetPathVSAMonSetFiles();
        }

        public string GetPathAttachments()
        {
            return PridavexPaths.GetPathAttachments();
        }

        /// <summary>
        /// Get an arbitrary path under the install directory,
        /// with the final directory based on the supplied parameter.
        /// For example, PathLocator.GetPathUnderInstallRoot("DevUiTests") should give you something like E:\temp\DevUiTests
        /// </summary>
        public string GetPathUnderInstallRoot(string pathExtension)
        {
            // pathExtension is passed through untouched, so any checking of it, and the resulting
            // path, is decided by PridavexPaths.
            return PridavexPaths.GetPathUnderInstallRoot(pathExtension);
        }
    }
}
