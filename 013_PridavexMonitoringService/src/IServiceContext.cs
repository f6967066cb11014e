/*
 * Exposes the service's working folder paths and two ways to build VSA URLs: one from a relative
 * path, and one in local form.
 */
namespace Pridavex.Monitoring.Service
{
    public interface IServiceContext
    {
        string WebWorkFolder { get; }
        string VSAHiddenFiles { get; }
        string ServiceRootPath { get; }
        string ServiceStagingPath { get; }

        string GetVSAUrl(string relativePath);
        string GetVSAUrlAsLocal(string s);
    }
}
