/*
 * Drives the monitoring service's startup and shutdown around a Windsor container. Start runs a
 * fixed sequence. It logs the container's contents, cleans the environment, ensures the site row
 * exists, starts the hotfixers and the script maintainer, creates the MSMQ queues, migrates the
 * database and registers the roles DSL. It then runs one synchronization job directly, and only
 * after that starts the message bus and the scheduler with three periodic jobs. Stop halts the
 * scheduler before the bus. ConfigureRabbitAccounts is separate and is not called from Start.
 */
namespace Pridavex.Monitoring.Service
{
    using System;
    using System.Linq;

    using Castle.Components.Scheduler;
    using Castle.Core.Logging;
    using Castle.Facilities.Logging;
    using Castle.MicroKernel;
    using Castle.MicroKernel.SubSystems.Conversion;
    using Castle.Windsor;

    using Pridavex.Monitoring.Service.EnvironmentalCleanup;
    using Pridavex.Monitoring.Service.Hotfixing;
    using Pridavex.Monitoring.Service.Management;
    using Pridavex.NetworkDiscovery.CommandLineUtility.ClassificationMigrator;
    using Pridavex.SimpleServiceBus;
    using Pridavex.SimpleServiceBus.Management;
    using Pridavex.VSA2.AppServices;
    using Pridavex.VSA2.AppServices.Dsl;
    using Pridavex.VSA2.AppServices.ScriptManagement;
    using Pridavex.VSA2.Commons;
    using Pridavex.VSA2.Commons.Collections;
    using Pridavex.VSA2.Commons.NHibernate;
    using Pridavex.VSA2.Commons.Scheduler;
    using Pridavex.VSA2.Commons.Utility;
    using Pridavex.VSA2.Commons.VSA;
    using Pridavex.VSA2.Model.Site;

    using NHibernate;

    using Rhino.DSL;
    using Rhino.ServiceBus.Msmq;

    public class MonitoringService
    {
        #region Fields

        /// <summary>
        /// Used directly to log its registrations and to resolve the unit-of-work pieces during
        /// migration.
        /// </summary>
        private IWindsorContainer container;

        private IDatabaseMigration databaseMigration;

        private readonly IEnvironmentCleaner environmentCleaner;

        private readonly ISimpleServiceBus bus;

        private readonly IBusManager busManager;

        private readonly IClock clock;

        private readonly CollectorHotfixer collectorHotfixer;

        private readonly RolesDslEngine dslEngine;

        private readonly DslFactory dslFactory;

        private ILogger logger = NullLogger.Instance;

        private readonly ISessionFactory nhSessionFactory;

        private readonly BlockingJobRunner runner;

        private readonly IScheduler scheduler;

        private readonly SystemScriptMaintainer scriptMaintainer;

        private readonly IServiceContext serviceContext;

        private readonly MonitoringServiceHotfixer serviceHotfixer;
        #endregion

        #region Constructors and Destructors

        public MonitoringService(
            ISimpleServiceBus bus,
            IBusManager busManager,
            IScheduler scheduler,
            IClock clock,
            SystemScriptMaintainer scriptMaintainer,
            MonitoringServiceHotfixer serviceHotfixer,
            CollectorHotfixer collectorHotfixer,
            IServiceContext serviceContext,
            ISessionFactory nhSessionFactory,
            BlockingJobRunner runner,
            DslFactory dslFactory,
            RolesDslEngine dslEngine,
            IEnvironmentCleaner environmentCleaner,
            IDatabaseMigration databaseMigration,
            IWindsorContainer container)
        {
            this.container = container;
            this.databaseMigration = databaseMigration;
            this.bus = bus;
            this.environmentCleaner = environmentCleaner;
            this.busManager = busManager;
            this.scheduler = scheduler;
            this.clock = clock;
            this.scriptMaintainer = scriptMaintainer;
            this.serviceHotfixer = serviceHotfixer;
            this.collectorHotfixer = collectorHotfixer;
            this.serviceContext = serviceContext;
            this.nhSessionFactory = nhSessionFactory;
            this.runner = runner;
            this.dslFactory = dslFactory;
            this.dslEngine = dslEngine;
        }

        #endregion

        #region Public Properties

        public ILogger Logger
        {
            get
            {
                return this.logger;
            }
            set
            {
                this.logger = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Safe to repeat: the SiteStatus row with id 1 is created only when Get finds none, and
        /// the transaction commits in either case.
        /// </summary>
        public void CreateSiteIfNotExists()
        {
            using (var session = this.nhSessionFactory.OpenSession())
            {
                using (var tx = session.BeginTransaction())
                {
                    if (session.Get<SiteStatus>(1) == null)
                    {
                        var siteStatus = new SiteStatus { Id = 1 };
                        session.Save(siteStatus);
                    }

                    tx.Commit();
                }
            }
        }

        public void Start()
        {
            // Logging comes first so the version and the container layout are recorded even if a
            // later step throws.
            this.LogServiceStart();

            this.environmentCleaner.CleanEnvironment();

            this.CreateSiteIfNotExists();

            Logger.Info("Started advanced monitoring service.");

            this.serviceHotfixer.Start();
            this.collectorHotfixer.Start();
            this.scriptMaintainer.Start();
            // The queues are prepared here, before bus.Start further down.
            this.ConfigureMsmqQueues();

            // Migrations run before the initial synch and before the bus and scheduler start.
            this.PerformDatabaseMigrations();
            this.dslFactory.Register<RolesDsl>(this.dslEngine);

            // An exception here propagates out of Start, so the bus and scheduler are left
            // unstarted.
            this.ExecuteInitialSynch();

            this.bus.Start();

            // Jobs are registered before scheduler.Start, and LogScheduledJobs lists them in
            // between.
            this.ScheduleJobs(this.scheduler);

            this.LogScheduledJobs(this.scheduler);
            this.scheduler.Start();
        }

        private void ExecuteInitialSynch()
        {
            this.Logger.Info("Performing Initial Startup VSA Synch.");
            try
            {
                // Runs VSACoreSynchJob once now; the VSASynch schedule created later repeats the
                // same job.
                this.runner.Execute("VSACoreSynchJob");
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Could not complete synch: {0} ", ex);
                // Rethrows after logging so that a failed synch stops startup.
                throw;
            }
        }

        private void LogScheduledJobs(IScheduler sched)
        {
            // Lists every job name the scheduler holds, including the three just created.
            sched.ListJobNames().Each(job => this.Logger.Info("Scheduled Job: {0}", job));
        }

        private void PerformDatabaseMigrations()
        {
            // Binds a fresh session to the writable session context so that the migration runs
            // inside that context's transaction.
            var uow = StartUnitOfWork(this.container);
            uow.Transaction(x => this.databaseMigration.PerformMigration());
        }

        private static IWritableNHSessionContext StartUnitOfWork(IWindsorContainer container)
        {
            var scopedContext = container.Resolve<IScopedContext>();
            // Partition 1 is set on the scoped context before the session context is resolved.
            scopedContext.PartitionId = 1;

            IWritableNHSessionContext uow = container.Resolve<IWritableNHSessionContext>();

            var session = container.Resolve<ISessionFactory>().OpenSession();
            uow.Bind(session);
            return uow;
        }

        private void LogServiceStart()
        {
            // The version is read from the assembly that contains MonitoringService.
            Logger.Info("Starting KND Service Version {0}", typeof(MonitoringService).Assembly.GetName().Version);
            this.LogContainerConfiguration(this.container);
        }

        private void LogContainerConfiguration(IWindsorContainer container)
        {
            IFacility[] nodes = container.Kernel.GetFacilities();
            nodes.Each(f => this.Logger.Debug("Facility Registered on Container: {0}", f));

            // Handlers are sorted by component name so the debug listing comes out in the same
            // order on every run.
            var x = container.Kernel.GetAssignableHandlers(typeof(object)).OrderBy(o => o.ComponentModel.Name);
            x.Each(h => this.Logger.Debug("Service Registered on Container: {0}:{1} ", h.ComponentModel.Name, h.Service.Name));
        }

        private void ScheduleJobs(IScheduler scheduler)
        {
            // First run 5 minutes after now, then every 5 minutes 5 seconds (the TimeSpan takes
            // days, hours, minutes, seconds), with no end time given.
            var trigger = new PeriodicTrigger(this.clock.UtcNow.AddMinutes(5), null, new TimeSpan(0, 0, 5, 5));
            // With Replace, a restart overwrites any existing job of the same name instead of
            // adding a second one.
            scheduler.CreateJob(
                new JobSpec("VSASynch", "VSA Synchronization", "VSACoreSynchJob", trigger),
                CreateJobConflictAction.Replace);

            // First run 240 minutes after now, then every 4 hours 5 seconds.
            var trigger2 = new PeriodicTrigger(this.clock.UtcNow.AddMinutes(240), null, new TimeSpan(0, 0, 240, 5));
            scheduler.CreateJob(
                new JobSpec(
                    "Garbage collection",
                    "Perform Daily System Cleanup",
                    "GarbageRemoval",
                    trigger2),
                CreateJobConflictAction.Replace);

            // Starts 3 minutes after now and repeats every 15 seconds.
            var trigger3 = new PeriodicTrigger(this.clock.UtcNow.AddMinutes(3), null, TimeSpan.FromSeconds(15));
            scheduler.CreateJob(
                new JobSpec(
                    "Channel Adapter",
                    "Database to Message Bus Channel Adapter",
                    "PollingChannelAdapterJob",
                    trigger3),
                CreateJobConflictAction.Replace);
        }

        public void Stop()
        {
            // The scheduler stops before the bus, the reverse of the start order.
            this.scheduler.Stop();
            this.bus.Stop();
        }

        /// <summary>
        ///     Adds accounts for message bus access and subscribes to the service queue.
        /// </summary>
        public void ConfigureRabbitAccounts()
        {
            // Both bus accounts are added before the subscription to SERVICE.
            this.busManager.AddUser("vsa", "<VSA_BUS_PASSWORD>");
            this.busManager.AddUser("service", "<SERVICE_BUS_PASSWORD>");

            this.bus.Subscribe("SERVICE");
        }

        /// <summary>
        ///     Creates the various Queues used for the agent monitoring infrastructure and service.
        /// </summary>
        public void ConfigureMsmqQueues()
        {
            // All three queues are on the local machine and use QueueType.Standard.
            PrepareQueues.Prepare("msmq://localhost/discovery.web", QueueType.Standard);
            PrepareQueues.Prepare("msmq://localhost/discovery.service", QueueType.Standard);
            PrepareQueues.Prepare("msmq://localhost/discovery.foragents", QueueType.Standard);
        }

        #endregion
    }
}
