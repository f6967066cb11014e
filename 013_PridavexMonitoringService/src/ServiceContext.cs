/*
 * Works out, once in the constructor, the web folders and server URLs the monitoring service uses,
 * and exposes them along with service paths rebuilt from PridavexPaths on each read. Dev mode is
 * assumed when the base folder contains a bin folder; the web project is then found by climbing
 * the source tree, otherwise a fixed path under the Pridavex root is used. The public web address
 * is read from siteParams and also turned into a localhost form.
 */
using System;
using System.IO;
using Pridavex.Commons.Utility.Paths;
using Pridavex.Monitoring.Service;
using NHibernate;

namespace Pridavex.Monitoring.Service
{
    public class ServiceContext : IServiceContext
    {
        private readonly string baseFolder;
        private readonly string baseWebFolder;
        private readonly bool inDevMode;
        private readonly string webWorkFolder;
        private readonly string webServerUrl;
        private readonly string localhostServerUrl;
        
        public ServiceContext(ISessionFactory nhSessionFactory)
        {
            baseFolder = AppDomain.CurrentDomain.BaseDirectory;
            inDevMode = baseFolder.Contains(@"\bin\");
            // When the base folder ends with a separator, GetParent returns that folder itself, so
            // the three Parent steps climb three levels above it.
            baseWebFolder = inDevMode
                                ? Path.Combine(Directory.GetParent(baseFolder).Parent.Parent.Parent.FullName,
                                               "Pridavex.Vsa2.Web")
                                : Path.Combine(PridavexPaths.GetPathPridavexRoot(), @"MvcControllers\knd\web");
            webWorkFolder = Path.Combine(baseWebFolder, "work");
            using (var session = nhSessionFactory.OpenSession())
            {
                // Trimming the trailing slash lets GetVSAUrl and GetVSAUrlAsLocal insert exactly
                // one slash before the relative path.
                webServerUrl = session.CreateSQLQuery(@"select top 1 webServerAddr from siteParams").UniqueResult<string>().TrimEnd('/');
            }
            localhostServerUrl = webServerUrl.Split(new[] { @"//" }, StringSplitOptions.RemoveEmptyEntries)[0] + @"//localhost";
        }
        #region Implementation of IServiceContext
        public bool InDevMode
        {
            get { return inDevMode; }
        }

        public string WebWorkFolder
        {
            get { return webWorkFolder; }
        }

        public string VSAHiddenFiles
        {
            get { return PridavexPaths.GetPathVSAHiddenFiles(); }
        }

        public string ServiceRootPath
        {
            get { return Path.Combine(PridavexPaths.GetPathPridavexRoot(), @"MvcControllers\knd\service"); }
        }

        public string ServiceStagingPath
        {
            get { return Path.Combine(ServiceRootPath, @"staging"); }
        }

        public string GetVSAUrl(string relativePath)
        {
            return string.Format("{0}/{1}", webServerUrl, relativePath.TrimStart('/'));
        }

        public string GetVSAUrlAsLocal(string relativePath)
        {
            return string.Format("{0}/{1}", localhostServerUrl, relativePath.TrimStart('/'));
        }
        #endregion
    }
}
