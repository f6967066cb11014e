using System;
using System.IO;

namespace Pridavex.Monitoring.Service.Hotfixing
{
    public class FileSystemWatcherFactory : IFileSystemWatcherFactory
    {
        public IFileSystemWatcher Create(string folder, string filter)
        {
            return new Watcher(folder, filter);
        }

        private class Watcher : FileSystemWatcher, IFileSystemWatcher
        {
            public Watcher(string folder, string filter)
                : base(folder, filter)
            {
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.Size;
            }
        }
    }
}
