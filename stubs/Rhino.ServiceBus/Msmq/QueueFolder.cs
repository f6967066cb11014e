// Stand-in for Rhino.ServiceBus: a queue kept as a folder, one file per transport message,
// named <deliver-at ticks>.<sent ticks>.<id>.msg (UTC ticks) and claimed by renaming it to .work.
using System;
using System.IO;
using System.Linq;

namespace Rhino.ServiceBus.Msmq
{
    internal static class QueueFolder
    {
        public static void Write(Uri queue, DateTime deliverAtUtc, byte[] body)
        {
            var folder = MsmqUtil.GetQueueFolder(queue);
            Directory.CreateDirectory(folder);
            var name = string.Format("{0:D19}.{1:D19}.{2:N}", deliverAtUtc.Ticks, DateTime.UtcNow.Ticks, Guid.NewGuid());
            var temp = Path.Combine(folder, name + ".tmp");
            File.WriteAllBytes(temp, body);
            File.Move(temp, Path.Combine(folder, name + ".msg"));
        }

        // the claimed (.work) file of the first message due, or null when none is due
        public static string Claim(string folder)
        {
            var now = DateTime.UtcNow.Ticks;
            var due = Directory.GetFiles(folder, "*.msg")
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .Where(f => long.Parse(Path.GetFileName(f).Substring(0, 19)) <= now);
            foreach (var file in due)
            {
                var work = Path.ChangeExtension(file, ".work");
                try
                {
                    File.Move(file, work);
                    return work;
                }
                catch (IOException)
                {
                    // taken by another worker
                }
            }
            return null;
        }

        public static void Release(string workFile)
        {
            File.Move(workFile, Path.ChangeExtension(workFile, ".msg"));
        }

        public static DateTime SentTimeUtc(string file)
        {
            return new DateTime(long.Parse(Path.GetFileName(file).Substring(20, 19)), DateTimeKind.Utc);
        }
    }
}
