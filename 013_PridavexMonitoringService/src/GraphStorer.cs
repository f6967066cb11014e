/*
 * Consumes graph replies from the service bus and stores each one as a PNG named after its
 * correlation ID, in a "charts" folder under the web work folder. When a fetch fails, a static
 * "notavailable.png" from the application directory is copied under that name instead. Both
 * handlers resolve the target through GetChartPath and skip the message when the name would land
 * outside the charts folder.
 */
using Castle.Core.Logging;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using Rhino.ServiceBus;
using Rhino.ServiceBus.Internal;
using System;
using System.IO;

namespace Pridavex.Monitoring.Service
{
    public class GraphStorer : Pridavex.SimpleServiceBus.Consumes<GraphResult>, Pridavex.SimpleServiceBus.Consumes<GraphFetchFailed>
    {
        IServiceContext serviceContext;
        public ILogger Logger { get; set; }


        public GraphStorer(IServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
            this.Logger = NullLogger.Instance;
        }

        public void Consume(GraphFetchFailed message)
        {
            Logger.WarnFormat("Graph fetch failed ({0})...generating failed image...", message.Reason);
            var workDir = GetStoreDir();
            var existingStaticFailImage = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "notavailable.png");
            // The correlation ID becomes the file name, so it is resolved and checked before any
            // file is written.
            var newPath = GetChartPath(workDir, message.CorrelationId + ".png");
            if (newPath == null)
            {
                Logger.WarnFormat("Ignoring graph failure for request {0}: the file name does not stay in '{1}'", message.CorrelationId, workDir);
                return;
            }
            // File.Copy without overwrite throws if a file with this correlation ID already
            // exists.
            File.Copy(existingStaticFailImage, newPath);
        }

        public void Consume(GraphResult message)
        {
            Logger.InfoFormat("   Received back graph for request {0}", message.CorrelationId);
            // An empty graph is ignored, leaving no file for this correlation ID.
            if (message.Graph.Length == 0) return;
            var workDir = GetStoreDir();
            var path = GetChartPath(workDir, message.CorrelationId + ".png");
            if (path == null)
            {
                Logger.WarnFormat("Ignoring graph for request {0}: the file name does not stay in '{1}'", message.CorrelationId, workDir);
                return;
            }
            // WriteAllBytes replaces any file of the same name.
            File.WriteAllBytes(path, message.Graph);
            Logger.DebugFormat("    Stored '{0}.png' at '{1}'", message.CorrelationId, workDir);
        }

        /// <summary>
        /// Returns the full path only when its parent directory equals the working folder, compared
        /// case-insensitively with trailing separators removed. For example, with "C:\w\charts",
        /// "abc.png" passes, while "..\abc.png" (parent "C:\w") and "sub\abc.png" (parent
        /// "C:\w\charts\sub") both return null.
        /// </summary>
        private static string GetChartPath(string workDir, string fileName)
        {
            var baseDir = Path.GetFullPath(workDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var fullPath = Path.GetFullPath(Path.Combine(workDir, fileName));
            var parentDir = Path.GetDirectoryName(fullPath);
            if (parentDir == null || !string.Equals(parentDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), baseDir, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return fullPath;
        }

        protected string GetStoreDir()
        {

            // Creates the charts folder if needed and logs its path on every call.
            string path = Path.Combine(serviceContext.WebWorkFolder, "charts");
            Logger.InfoFormat("Chart folder: {0}", path);

            Directory.CreateDirectory(path);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
