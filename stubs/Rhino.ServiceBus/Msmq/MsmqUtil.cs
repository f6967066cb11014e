// Stand-in for Rhino.ServiceBus: maps an endpoint to its MSMQ path (host\private$\queue) and, here, to its queue folder.
using System;
using System.IO;

namespace Rhino.ServiceBus.Msmq
{
    public static class MsmqUtil
    {
        public static QueueInfo GetQueuePath(Endpoint endpoint)
        {
            var host = IsLocal(endpoint.Uri.Host) ? "." : endpoint.Uri.Host;
            return new QueueInfo { QueuePath = host + @"\private$\" + QueueName(endpoint.Uri) };
        }

        // MSMQ stands in as folders: <root>/<host>/<queue>, root from MSMQ_FOLDER_ROOT or <temp>/msmq
        internal static string GetQueueFolder(Uri uri)
        {
            var root = Environment.GetEnvironmentVariable("MSMQ_FOLDER_ROOT");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetTempPath(), "msmq");
            var host = IsLocal(uri.Host) ? "localhost" : uri.Host.ToLowerInvariant();
            return Path.Combine(root, host, QueueName(uri));
        }

        private static string QueueName(Uri uri)
        {
            return uri.AbsolutePath.Trim('/').ToLowerInvariant();
        }

        private static bool IsLocal(string host)
        {
            return host == "." || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
