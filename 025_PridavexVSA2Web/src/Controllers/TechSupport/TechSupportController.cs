/*
 * Support-only pages that run HQL queries or bulk updates through the NHibernate session and
 * return the results as JSON, and that list or download server log files. The log actions find
 * their folder as MvcControllers/Service/logs under the path locator's root.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using By = System.Func<object, object>;
using Castle.MonoRail.Framework;
using Pridavex.VSA2.Commons.VSA;

namespace Pridavex.VSA2.Web.Controllers.TechSupport
{
    public class TechSupportController : VSAController
    {
        private ISession nhSession;
        private IPridavexPathLocator pridavexPaths;
        public TechSupportController(ISession nhSession, IPridavexPathLocator pridavexPaths)
        {
            this.nhSession = nhSession;
            this.pridavexPaths = pridavexPaths;
        }

        public void Index()
        {
        }

        [return: JSONReturnBinder]
        public object GetQueryResults(string hql)
        {
            return nhSession.CreateQuery(hql).List();
        }


        [return: JSONReturnBinder]
        public object Execute(string hql)
        {
            return nhSession.CreateQuery(hql).ExecuteUpdate();
        }

        /// <summary>
        /// Puts the log file names and the folder path in the property bag for the view.
        /// </summary>
        public void Logs()
        {            
            var serverLogsPath = GetPridavexLogsPath();
            var logs = GetFilesInPath(serverLogsPath);
            PropertyBag["logs"] = logs;
            PropertyBag["logPath"] = serverLogsPath;
        }

        private IEnumerable<string> GetFilesInPath(string logPath)
        {
            // Directory.GetFiles returns full paths of top-level files only; just the names are
            // kept.
            return Directory.GetFiles(logPath)
                .Select(@file => Path.GetFileName(@file));
        }

        public void GetLog(string filename)
        {
            // Layout and view are both cancelled so the response is only the raw log text.
            CancelLayout();
            CancelView();
            if(filename == null)throw new ArgumentNullException("filename");
            var basePath = GetPridavexLogsPath();
            // GetFileName drops any directory parts, so only files directly in the logs folder can
            // be reached; "sub/a.log" becomes "a.log".
            var path = Path.Combine(basePath, Path.GetFileName(filename));
            if (!File.Exists(path))
            {
                var message = string.Format("Log File does not exist: {0}", path);
                throw new ArgumentException(message, filename);
            }

            Response.ContentType = "text/plain";
            // FileShare.ReadWrite lets the file be read while the logger still has it open for
            // writing.
            using (var inFile = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var reader = new StreamReader(inFile);
                Response.Write(reader.ReadToEnd());
            }
        }

        private string GetPridavexLogsPath()
        {
            return Path.Combine(pridavexPaths.GetPathPridavexRoot(), "MvcControllers", "Service", "logs");
        }
    }
}
