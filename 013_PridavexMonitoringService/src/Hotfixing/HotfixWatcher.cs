/*
 * Watches one manifest file in a folder and raises VersionChanged whenever the version read from
 * it differs from the installed version supplied by a delegate. Start creates a file system
 * watcher through the factory, routes its Changed events to CheckIfVersionChanged, runs one check
 * at once, then starts a background thread that repeats the check about once a minute until Stop
 * clears keepWatching. Checks from watcher events, the initial call and the polling thread all run
 * under checkLock. Stop disposes the watcher only if its Disposed event has not fired yet.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using Castle.Core.Logging;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.Versioning;

namespace Pridavex.Monitoring.Service.Hotfixing
{
    public class HotfixWatcher : IDisposable
    {
        public event EventHandler<VersionChangedHandlerArgs> VersionChanged;

        /// <summary>
        /// Set to true by the watcher's Disposed handler so Stop does not dispose the watcher a
        /// second time.
        /// </summary>
        private bool disposed;

        private string pkgFilePath;

        private ILogger logger = NullLogger.Instance;
        private IFileSystemWatcherFactory watcherFactory;

        private readonly IVersionFile versionFile;
        private readonly string folder;
        /// <summary>
        /// Called on every check to get the installed version; a null result ends that check
        /// without raising the event.
        /// </summary>
        private readonly Func<AppVersion> getInstalledVersion;
        private IFileSystemWatcher watcher;
        private Thread checkingThread;

        /// <summary>
        /// Loop condition of the polling thread; the thread sees a cleared value at its next
        /// one-second wake-up and exits.
        /// </summary>
        private bool keepWatching;

        private readonly object checkLock = new object();

        /// <summary>
        /// The one file name that is both watched and read; the constructor combines it with the
        /// folder into pkgFilePath.
        /// </summary>
        private static string pkgFilename = "pkg-manifest.xml";

        public HotfixWatcher(IFileSystemWatcherFactory watcherFactory, IVersionFile versionFile,
                                string folder, Func<AppVersion> getInstalledVersion)
        {
            this.watcherFactory = watcherFactory;
            this.versionFile = versionFile;
            this.folder = folder;
            this.getInstalledVersion = getInstalledVersion;
            pkgFilePath = Path.Combine(folder, pkgFilename);
        }

        public ILogger Logger { get { return logger; } set { logger = value; } }

        protected string PackageFile { get { return pkgFilePath; } }

        /// <summary>
        /// Equivalent to calling <see cref="Stop"/>.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Closes the connection to the pkg-manifest.xml
        /// </summary>
        public virtual void Stop()
        {
            // Cleared before the disposed test so the polling thread ends even when the watcher is
            // already disposed.
            keepWatching = false;
            if (!disposed)
            {
                logger.Debug("Closing hotfix watcher");
                watcher.Dispose();
            }
        }

        /// <summary>
        /// Begins watching the pkg-manifest.xml
        /// </summary>
        public void Start()
        {
            if (!File.Exists(pkgFilePath))
            {
                logger.WarnFormat("Manifest file at '{0}' does not yet exist", pkgFilePath);
            }

            watcher = watcherFactory.Create(folder, pkgFilename);

            //When this watcher is disposed (from another Thread hence the NOT disposed check prior, change it to disposed state
            watcher.Disposed += (sender, e) => disposed = true;

            watcher.Changed += CheckIfVersionChanged;
            watcher.EnableRaisingEvents = true;

            logger.InfoFormat("Started watching file '{0}' for changes (to trigger hotfix updating)", pkgFilePath);
            // Synthetic Changed arguments pass the change-type filter, so a manifest that already
            // differs at startup raises VersionChanged without waiting for a file event; the empty
            // paths are never used because the check always reads pkgFilePath.
            CheckIfVersionChanged(watcher, new FileSystemEventArgs(WatcherChangeTypes.Changed, "", ""));

            keepWatching = true;
            checkingThread = new Thread(() =>
            {
                // The thread sleeps one second at a time so Stop takes effect quickly; the check
                // runs once the stopwatch passes a minute, e.g. after about sixty sleeps.
                var checkPeriod = TimeSpan.FromMinutes(1);

                var sw = new Stopwatch();
                sw.Start();
                while (keepWatching)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    if (sw.Elapsed >= checkPeriod)
                    {
                        // Errors are caught so that a failed read or a throwing handler does not
                        // end the polling thread.
                        try
                        {
                            CheckIfVersionChanged(this, new FileSystemEventArgs(WatcherChangeTypes.Changed, "", ""));
                        }
                        catch (Exception ex)
                        {
                            logger.Error("Periodic hotfix version check failed", ex);
                        }
                        // The stopwatch restarts from zero after each check, so the next period is
                        // counted from when this check finished.
                        sw.Reset();
                        sw.Start();
                    }
                }
            });
            checkingThread.Start();
        }

        /// <summary>
        /// Checks if the version changed as a result of the changed file
        /// </summary>
        protected virtual void CheckIfVersionChanged(object sender, FileSystemEventArgs e)
        {
            //The only event we're interested in is the updating of the file
            if (e.ChangeType != WatcherChangeTypes.Changed && e.ChangeType != WatcherChangeTypes.Created)
                return;

            // Event handlers run inside this lock, so a slow VersionChanged subscriber delays
            // every other check until it returns.
            lock (checkLock)
            {
                AppVersion newVersion = versionFile.SafeRead(pkgFilePath);

                if (newVersion == null)
                {
                    logger.InfoFormat("No manifest file exists yet: '{0}'", pkgFilePath);
                    return;
                }

                var installed = getInstalledVersion.Invoke();

                if (installed == null)
                {
                    logger.WarnFormat("Unable to determine current version in file '{0}'!", pkgFilePath);
                    return;
                }

                if (newVersion.Equals(installed))
                {
                    logger.InfoFormat("Manifest file '{0}' is unchanged. Do nothing.", pkgFilePath);
                    return;
                }

                logger.InfoFormat("Manifest file '{0}' changed.", pkgFilePath);
                // While the versions stay different, every later check, including each minute's
                // poll, raises the event again.
                OnVersionChanged(new VersionChangedHandlerArgs(installed, newVersion));
            }
        }

        protected void OnVersionChanged(VersionChangedHandlerArgs args)
        {
            // With no subscribers the event is skipped.
            if (VersionChanged != null)
            {
                VersionChanged(this, args);
            }
        }
    }
}
