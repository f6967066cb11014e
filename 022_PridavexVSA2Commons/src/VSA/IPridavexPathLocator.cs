/*
 * Contract returning file-system paths for the install root and its well-known subfolders, such as
 * reports, scripts, attachments and message-system files, plus any named folder directly under the
 * install root.
 */
namespace Pridavex.VSA2.Commons.VSA
{
    public interface IPridavexPathLocator
    {
        string GetPathPridavexRoot();
        string GetPathKserver();
        string GetPathUserProfiles();
        string GetPathVsaWebService();
        string GetPathVsaPresService();
        string GetPathWebPages();
        string GetPathReportCharts();
        string GetPathMessageSys();
        string GetPathMessageSysTempFiles();
        string GetPathReports();
        string GetPathWebManagedFiles();
        string GetPathVSAHiddenFiles();
        string GetPathVSAPatchFiles();
        string GetPathVSASharedFiles();
        string GetPathVSASystemScripts();
        string GetPathVSAEventSets();
        string GetPathVSAMonSetFiles();
        string GetPathAttachments();
        /// <summary>
        /// Returns a path under the install root whose final directory is the given pathExtension.
        /// </summary>
        string GetPathUnderInstallRoot(string pathExtension);
    }
}
