/*
 * Keeps the site's deployable collector version, stored on the SiteStatus row with id 1, in step
 * with the pkg-manifest.xml in VSAHiddenFiles\Collector\files, and schedules the collector update
 * script on every agent collector when that manifest's version changes. Start creates the folder
 * if needed and fills in the stored version from the manifest when it is still 0.0.0.0. It then
 * builds a HotfixWatcher that compares the file against GetInstalledVersion and routes
 * VersionChanged into DoHotfix. DoHotfix records the new version first and then schedules each
 * collector in its own transaction. Stop uses the watcher that Start creates, so Start must run
 * first.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Castle.Core.Logging;
using Pridavex.Monitoring.Service.SystemScripts;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.Versioning;
using Pridavex.VSA2.Model.Site;
using Pridavex.VSA2.Model.Targets;
using NHibernate;
using NHibernate.Linq;

namespace Pridavex.Monitoring.Service.Hotfixing
{
    public class CollectorHotfixer
    {
        private readonly HotfixWatcherFactory hotfixFactory;
        private IServiceContext serviceContext;
        private ISessionFactory nhSessionFactory;
        private UpdateCollectorScript script;
        private readonly IVersionFile versionFile;
        private readonly IProcedureScheduler scheduler;
        private HotfixWatcher watcher;
        private ILogger logger = NullLogger.Instance;
        private string filePath;

        public CollectorHotfixer(HotfixWatcherFactory hotfixFactory, IServiceContext serviceContext, 
                                    ISessionFactory nhSessionFactory, UpdateCollectorScript script, IVersionFile versionFile,
                                        IProcedureScheduler scheduler)
        {
            this.hotfixFactory = hotfixFactory;
            this.serviceContext = serviceContext;
            this.nhSessionFactory = nhSessionFactory;
            this.script = script;
            this.versionFile = versionFile;
            this.scheduler = scheduler;
            // Folder holding the collector package manifest; Start builds the same path again
            // inline to create the folder.
            filePath = Path.Combine(serviceContext.VSAHiddenFiles, @"Collector\files");
        }

        public ILogger Logger { get { return logger; } set { logger = value; } }

        /// <summary>
        /// Begins watching the pkg-manifest.xml file
        /// </summary>
        public void Start()
        {
            if (!Directory.Exists(Path.Combine(serviceContext.VSAHiddenFiles, @"Collector\files")))
            {
                Directory.CreateDirectory(Path.Combine(serviceContext.VSAHiddenFiles, @"Collector\files"));
                logger.Info("VSAHiddenFiles\\Collector\\files did not exist, created for files watcher.");
            }
            
            using (var session = nhSessionFactory.OpenSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    // ensure the site status has the correct version of the collector installed
                    var status = session.Get<SiteStatus>(1);
                    if (status.DeployableCollectorVersion.Equals(new AppVersion(0, 0, 0, 0)))
                    {
                        status.DeployableCollectorVersion = versionFile.Read(Path.Combine(filePath, "pkg-manifest.xml"));
                    }
                    transaction.Commit();
                }
            }

            // The watcher calls GetInstalledVersion on every check, so each comparison reads the
            // current stored version from the database.
            watcher = hotfixFactory.Create(filePath, GetInstalledVersion);
            watcher.VersionChanged += DoHotfix;
            watcher.Start();
        }

        /// <summary>
        /// Reads the deployable collector version from the site status
        /// </summary>
        /// <returns>The version</returns>
        private AppVersion GetInstalledVersion()
        {
            // Opens a new session on each call without a transaction, because the watcher may call
            // this from the file-watcher callback or from its polling thread.
            using (var session = nhSessionFactory.OpenSession())
            {
                var status = session.Get<SiteStatus>(1);

                return status.DeployableCollectorVersion;
            }
        }

        /// <summary>
        /// Runs on whichever thread raised the watcher's VersionChanged event; the one-second sleep
        /// happens before any database work.
        /// </summary>
        private void DoHotfix(object sender, VersionChangedHandlerArgs e)
        {
            //Sleep because the file writing takes a moment
            Thread.Sleep(1000);
            Logger.Info("Scheduling Collector Hotfixes");

            using (var session = nhSessionFactory.OpenSession())
            {
                var newVersion = e.NewVersion;

                using (var tx = session.BeginTransaction())
                {
                    var siteStatus = session.Get<SiteStatus>(1);
                    // Storing the new version before scheduling makes later watcher checks find
                    // the manifest equal to the installed version, so the once-a-minute poll does
                    // not raise the same change again.
                    if (newVersion != siteStatus.DeployableCollectorVersion)
                    {
                        siteStatus.DeployableCollectorVersion = newVersion;
                    }
                    tx.Commit();
                }

                // Loads every AgentCollector up front; scheduling then runs per collector against
                // that list.
                var collectors = session.Linq<AgentCollector>().Select(c => c).ToList();
                foreach (var collector in collectors)
                {
                    // Each collector gets its own transaction, so a schedule committed for one
                    // collector does not depend on the collectors after it.
                    using (var tx = session.BeginTransaction())
                    {
                        // check if hotfix is already scheduled
                        if (scheduler.IsScheduled(session, collector.Device.Agent.Id, script.Id))
                        {
                            logger.Info("Skipping Hotfix on Collector {0}. Hotfix already scheduled and pending.", collector.Device.Agent.Id);
                            continue;
                        }

                        // schedule hotfix
                        logger.Info("Scheduling Hotfix on Collector {0}.", collector.Device.Agent.Id);
                        scheduler.Schedule(session, collector.Device.Agent.Id, script.Id);

                        tx.Commit();
                    }
                }

                // The count covers every loaded collector, including those skipped because a
                // hotfix was already pending.
                logger.InfoFormat("Scheduled update on {0} collectors", collectors.Count());
            }
        }

        /// <summary>
        /// Requires Start to have run, since it uses the watcher created there.
        /// </summary>
        public void Stop()
        {
            watcher.Stop();
            watcher.Dispose();
        }
    }    
}
