/*
 * Runs a HotfixWatcher on the service staging folder and, when the staged manifest version differs
 * from the installed one, schedules an update procedure through the parameterized scheduler. Start
 * makes sure the staging directory exists, gets a watcher with GetInstalledVersion as its version
 * source, subscribes DoHotfix and starts it. DoHotfix allows one run at a time, binds a fresh
 * NHibernate session into the container's session context and does nothing if the previously
 * scheduled procedure is still scheduled. Otherwise it builds the updater path and arguments,
 * schedules the procedure, commits, and unbinds the session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Castle.Core.Logging;
using Castle.MicroKernel.Lifestyle;
using Castle.Windsor;
using Pridavex.Commons.Utility.Paths;
using Pridavex.Monitoring.Service.SystemScripts;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.AppServices.Saga;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.Versioning;
using NHibernate;

namespace Pridavex.Monitoring.Service.Hotfixing
{
    /// <summary>
    /// Responsible for update the monitoring service by
    /// monitoring the pkg-manifest.xml file in the staging folder
    /// and comparing the version in that file to the version
    /// in the installed pkg-manifest.xml
    /// </summary>
    public class MonitoringServiceHotfixer
    {
        /// <summary>
        /// Set under updateLock when DoHotfix begins and cleared outside the lock when it ends or
        /// returns early.
        /// </summary>
        private volatile bool updateInProgress = false;
        private readonly object updateLock = new object();
        /// <summary>
        /// Id returned by the last Schedule call, which is zero before any schedule; the next
        /// DoHotfix uses it to detect a procedure that is still pending.
        /// </summary>
        private int scheduledProcedureId;

        private HotfixWatcher watcher;

        private readonly IProcedureRepository kamProcedureRepository;
        private readonly IVersionFile versionFile;
        private readonly HotfixWatcherFactory hotfixFactory;
        private IServiceContext serviceContext;
        private readonly IProcedureScheduler baseScheduler;
        private readonly IParameterizedProcedureScheduler paramScheduler;
        private ILogger logger = NullLogger.Instance;
        private ISessionFactory nhSessionFactory;
        private UpdateMonitoringServiceScript script;
        private readonly IClock clock;
        private readonly IWindsorContainer container;

        public MonitoringServiceHotfixer(IVersionFile versionFile, HotfixWatcherFactory hotfixFactory, IServiceContext serviceContext,
                                        IProcedureScheduler baseScheduler, IParameterizedProcedureScheduler paramScheduler,
                                            ISessionFactory nhSessionFactory, UpdateMonitoringServiceScript script,
                                                IProcedureRepository kamProcedureRepository, IClock clock, IWindsorContainer container)
        {
            this.versionFile = versionFile;
            this.hotfixFactory = hotfixFactory;
            this.serviceContext = serviceContext;
            this.baseScheduler = baseScheduler;
            this.paramScheduler = paramScheduler;
            this.nhSessionFactory = nhSessionFactory;
            this.script = script;
            this.kamProcedureRepository = kamProcedureRepository;
            this.clock = clock;
            this.container = container;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public void Start()
        {
            if (!Directory.Exists(serviceContext.ServiceStagingPath))
            {
                Directory.CreateDirectory(serviceContext.ServiceStagingPath);
            }
            
            // The method group is passed as a delegate, so the installed version is read again on
            // every check.
            watcher = hotfixFactory.Create(serviceContext.ServiceStagingPath, GetInstalledVersion);
            watcher.VersionChanged += DoHotfix;
            watcher.Start();
        }

        public void Stop()
        {
            watcher.Stop();
        }

        /// <summary>
        /// Reads the installed version from the pkg-manifest.xml in the service root,
        /// or 0.0.0.0 when it cannot be read.
        /// </summary>
        public AppVersion GetInstalledVersion()
        {
            var fileVer = versionFile.SafeRead(Path.Combine(serviceContext.ServiceRootPath, "pkg-manifest.xml"));
            return fileVer ?? new AppVersion(0, 0, 0, 0);
        }

        protected void DoHotfix(object sender, VersionChangedHandlerArgs args)
        {
            // The test and set happen together under the lock, so when a file event and a poll
            // overlap, the second call logs a message and returns.
            lock (updateLock)
            {
                if (updateInProgress)
                {
                    logger.Info("There's alredy an update in progress.");
                    return;
                }

                updateInProgress = true;
            }

            //Wait for the files to be copied over
            Thread.Sleep(1000);

            //NHibernate stuff
            {
                var ctx = container.Resolve<IWritableNHSessionContext>();

                // clear existing session
                if (ctx.Current != null)
                {
                    // Any session already bound is cleared and unbound so that scheduling uses a
                    // freshly opened session.
                    ctx.Current.Clear();
                    ctx.Unbind();
                }

                ctx.Bind( nhSessionFactory.OpenSession() );

                // Disposing here leaves the disposed session still bound in the context; the
                // cleanup below unbinds it.
                using (ISession session = ctx.Current)
                {
                    using (var tx = session.BeginTransaction())
                    {
                        //check if script is already scheduled
                        if (baseScheduler.IsScheduled(session, VSADbProcedureScheduler.KServerId, scheduledProcedureId))
                        {
                            // This return skips the reset at the end, so the flag is cleared here;
                            // the transaction is disposed without a commit.
                            logger.InfoFormat("A restart is already scheduled.");
                            updateInProgress = false;
                            return;
                        }

                        var pridavexPath = PridavexPaths.GetPathPridavexRoot();
                        var serviceUpdaterPath = Path.Combine(pridavexPath, "mvccontrollers\\common\\bin", "pridavex.serviceupdater.exe");
                        var servicePath = Path.Combine(pridavexPath, "mvccontrollers\\knd\\service", @"Pridavex.NetworkDiscovery.Service.exe");
                        var stagingPath = Path.Combine(pridavexPath, "mvccontrollers\\knd\\service", "staging");
                        var installDir = Path.Combine(pridavexPath, "mvccontrollers\\knd\\service");
                        // Four double-quoted values (service name, staging folder, install folder,
                        // service executable), so paths containing spaces stay single arguments.
                        var updaterArgs = "\"Pridavex Network Discovery\" \"" + stagingPath + "\" \"" + installDir + "\" \"" + servicePath + "\"";

                        // The returned id is kept for the IsScheduled test on the next DoHotfix
                        // call.
                        scheduledProcedureId = paramScheduler.Schedule(VSADbProcedureScheduler.KServerId, script.Id, "KND: Update KND Service (PARAMETERS)", new Dictionary<string, string> { { "updaterPath", serviceUpdaterPath }, { "args", updaterArgs } });
                        logger.Info("Scheduled update for monitoring service");
                        // Without this commit, disposing the NHibernate transaction rolls back the
                        // scheduled procedure.
                        tx.Commit();
                    }
                }
                
                //This accounts for the scenario where the monitoring service wasn't installed before the hotfix
                try
                {
                    // Errors from unbinding are ignored so the method still reaches the flag
                    // reset.
                    if (ctx.Current != null)
                    {
                        ctx.Current.Clear();
                        ctx.Unbind();
                    }
                }
                catch (Exception)
                {
                }
            }
            // After the reset a later VersionChanged can run DoHotfix again; the IsScheduled test
            // keeps it from scheduling a duplicate while the earlier procedure is pending.
            updateInProgress = false;
        }
    }
}
