using System;
using Castle.Core.Logging;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.Versioning;

namespace Pridavex.Monitoring.Service.Hotfixing
{
    /// <summary>
    /// Makes the watcher of one folder's pkg-manifest.xml, with the function that tells the installed version.
    /// </summary>
    public class HotfixWatcherFactory
    {
        private readonly IFileSystemWatcherFactory watcherFactory;
        private readonly IVersionFile versionFile;
        private ILogger logger = NullLogger.Instance;

        public HotfixWatcherFactory(IFileSystemWatcherFactory watcherFactory, IVersionFile versionFile)
        {
            this.watcherFactory = watcherFactory;
            this.versionFile = versionFile;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public HotfixWatcher Create(string folder, Func<AppVersion> getInstalledVersion)
        {
            return new HotfixWatcher(watcherFactory, versionFile, folder, getInstalledVersion) { Logger = logger };
        }
    }
}
