/*
 * Runs the Network Discovery Windows service under Topshelf, letting only one copy run at a time.
 * Main guards BootstrapApplication with a machine-wide named instance. ConfigureRunner then
 * registers the service with its dependencies. Before the service starts, a Windsor container is
 * built from properties.txt, and the RootService launcher is resolved through a locator over it.
 * The launcher defers real startup: once WaitOnEnvironmentLauncher calls back, it validates the
 * database and builds a separate router container that shares the root ISessionFactory. It then
 * starts the agent script router and the monitoring service in that order.
 */
namespace Pridavex.Monitoring.Service {
    using System;
    using System.Reflection;
    using Castle.Core.Logging;
    using Castle.Facilities.FactorySupport;
    using Castle.Facilities.Logging;
    using Castle.Facilities.Startable;
    using Castle.MicroKernel;
    using Castle.MicroKernel.Registration;
    using Castle.MicroKernel.Resolvers.SpecializedResolvers;
    using Castle.Windsor;
    using Pridavex.Collector.Monitoring.Model;
    using Pridavex.Monitoring.Service.AgentRouting;
    using Pridavex.Monitoring.Service.Ping;
    using Pridavex.SimpleServiceBus;
    using Pridavex.Utilities;
    using Pridavex.VSA2.AppServices;
    using Pridavex.VSA2.AppServices.AssemblyGeneration;
    using Pridavex.VSA2.AppServices.Messaging;
    using Pridavex.VSA2.AppServices.Procedures;
    using Pridavex.VSA2.Commons.IoCHelpers;
    using Pridavex.VSA2.Commons.Utility;
    using Pridavex.VSA2.Model;
    using log4net;
    using Microsoft.Practices.ServiceLocation;
    using Rhino.ServiceBus;
    using Rhino.ServiceBus.Impl;
    using Rhino.ServiceBus.Internal;
    using Rhino.ServiceBus.MessageModules;
    using Rhino.ServiceBus.Sagas.Persisters;
    using Topshelf;
    using Topshelf.Configuration;
    using Topshelf.Internal;
    using Pridavex.VSA2.Commons.NHibernate;
    using Pridavex.Monitoring.Service.ContainerConfiguration;
    using NHibernate;

    public static class Program {
        private static IWindsorContainer container;

        [STAThread]
        private static void Main(String[] args) {
            ExecuteSingleApplicationInstance(() => BootstrapApplication(args));
        }

        private static void ExecuteSingleApplicationInstance(Action bootstrapper) {
            string applicationName = Assembly.GetExecutingAssembly().GetName().Name;
            string message =
                "Another instance of " + applicationName + " is already running. " +
                "Please shut it down before attempting to start another.";

            // The instance name is a fixed string, so every start of this program competes for the
            // same name. The message is the text supplied for when another instance already holds
            // it.
            var globalInstance = new SingleGlobalInstance(
                @"Global\{ABF81AF0-1032-4072-87BF-DC41C026A6AD}",
                message
            );

            globalInstance.Execute(bootstrapper);
        }

        public static IWindsorContainer Container {
            get { return container; }
            private set { container = value; }
        }

        private static void BootstrapApplication(String[] args) {
            IRunConfiguration configuration = RunnerConfigurator.New(ConfigureRunner);

            // The raw command-line arguments go to the Topshelf host together with the
            // configuration built by ConfigureRunner.
            Runner.Host(configuration, args);
        }

        public static void ConfigureRunner(IRunnerConfigurator c) {
            c.SetServiceName("Pridavex Network Discovery");
            c.SetDisplayName("Pridavex Network Discovery Service");
            c.SetDescription("Process that coordinates Pridavex Network Discovery communications.");

            // Rhino Service Bus, used by both containers, carries its messages over MSMQ.
            c.DependencyOnMsmq();
            c.DependsOn("Pridavex Service"); //Needed for discovery, if this is the first install
            c.DependsOn("Pridavex MessageSys Service"); // Needed to actually route agent messages
            c.RunAsLocalSystem();

            //Use these objects to get around the fact that these functions cannot take
            //registered/local functions as parameters directly
            IServiceLocator locator = null;
            // This local shadows the static field. The static Container is set inside
            // ConfigureContainer instead.
            IWindsorContainer container = null;

            ILog logger = log4net.LogManager.GetLogger(typeof (Program));

            // The lambdas capture locator and container, so the locator assigned here is the one
            // returned later by CreateServiceLocator. This callback must run first, or that lambda
            // yields null.
            c.BeforeStartingServices((IServiceCoordinator s) => {
                logger.Info("Initializing Network Discovery service configuration.");
                // The assembly handler is registered before the properties are loaded and the
                // container is built.
                HandleMissingDlls();
                var props = ConfigProperties.Load("properties.txt");
                container = ConfigureContainer(props);
                logger.Info("Completed Network Discovery service configuration");
                locator = new WindsorServiceLocator(container);
            }
                );

            //Start up router inside the same appdomain
            c.ConfigureService<RootServiceLauncher>("RootService",
                (IServiceConfigurator<RootServiceLauncher> s) => {
                    s.WhenStarted(o => o.Start());
                    s.WhenStopped(o => o.Stop());
                    s.CreateServiceLocator(() => locator);
                }
                );
        }

        /// <summary>
        /// Uses the same 6000 argument as RootServiceLauncher.Start, for callers outside the
        /// launcher.
        /// </summary>
        public static void DeferStart(Action go) {
            new WaitOnEnvironmentLauncher(6000, go).Go();
        }

        /// <summary>
        /// Registered as transient in ConfigureContainer. Topshelf starts and stops it through the
        /// locator.
        /// </summary>
        public class RootServiceLauncher {
            private readonly IWindsorContainer container;

            private MonitoringService monitoring;
            private AgentScriptRouterService scriptRouting;
            /// <summary>
            /// Nothing in this class changes this flag, so the script router is started whenever
            /// DeferredStart runs.
            /// </summary>
            bool isFullDiscovery = true;

            ILogger logger = NullLogger.Instance;

            public RootServiceLauncher(IWindsorContainer container) {
                this.container = container;
            }
            public ILogger Logger {
                get { return logger; }
                set{ logger = value;}
            }

            private WaitOnEnvironmentLauncher launcher;

            /// <summary>
            /// Returns once the launcher is set going. DeferredStart runs later, when the launcher
            /// calls it back.
            /// </summary>
            public void Start() {
                launcher = new WaitOnEnvironmentLauncher(6000, DeferredStart);
                Logger.Info("Service started, lazy bootstrapping rest of application.");
                launcher.Go();
            }

            /// <summary>
            /// Initialization runs first so that a database or schema failure throws before any
            /// router or monitoring component is created. The router container also pulls
            /// ISessionFactory from the root container.
            /// </summary>
            public void DeferredStart() {
                Logger.Info("Initializing database connectivity and validating schema.");
                //Actually validate schema so this throws errors if we're not ready
                container.Resolve<NHibInitializer>().CreateConfigurationAndSessionFactory();
                Logger.Info("Database connectivity initialized and schema validated.");
                Logger.Info("Initializing agent script router configuration.");


                var routerContainer = ConfigureRouterContainer(container);
                Logger.Info("Agent script router configured.");


                if (isFullDiscovery) {
                    scriptRouting = routerContainer.Resolve<AgentScriptRouterService>();
                    scriptRouting.Start();
                    Logger.Info("Started script router");
                }
                monitoring = container.Resolve<MonitoringService>();
                monitoring.Start();
                Logger.Info("Started discovery service.");
            }

            /// <summary>
            /// Each step checks for null because Stop can arrive before DeferredStart has run or
            /// finished.
            /// </summary>
            public void Stop() {
                Logger.Info("Stopping...");
                if (launcher != null)
                    launcher.Stop();
                if (isFullDiscovery && scriptRouting != null) {
                    scriptRouting.Stop();
                }
                if (monitoring != null) // stopped before the database was ready
                    monitoring.Stop();
                Logger.Info("Stopped.");
            }
        }

        /// <summary>
        /// A second container, configured from agentrouter.config, with its own service bus
        /// facility. AgentScriptRouter consumes RouteToAgent messages here, and the ISessionFactory
        /// instance is taken from the root container, so both containers share one session factory.
        /// </summary>
        static IWindsorContainer ConfigureRouterContainer(IWindsorContainer rootContainer) {
            var c = new StrictContainer("agentrouter.config");
            c.AddFacility("rhino.esb", new RhinoServiceBusFacility())
                 .AddFacility("logging", new LoggingFacility(LoggerImplementation.Log4net))
                 .Register(
                    Component.For<AgentScriptRouterService>().Named("RoutingService").LifeStyle.Singleton,
                    Component.For <IProcedureScheduler>().ImplementedBy<VSADbProcedureScheduler>().LifeStyle.Transient,
                    Component.For<IProcedureRepository>().ImplementedBy<VSAProcedureRepository>().LifeStyle.Transient,
                    Component.For<IClock>().ImplementedBy<SystemClock>().LifeStyle.Transient,
                    Component.For<IMessageModule>().ImplementedBy<SlowDown>().LifeStyle.Singleton,
                    Component.For<Pridavex.Commons.Utility.ConnectionString.IConnectionInfoBuilder>().ImplementedBy<Pridavex.Commons.Utility.ConnectionString.ConnectionInfoBuilder>().LifeStyle.Singleton,
                    Component.For<ConsumerOf<RouteToAgent>>().ImplementedBy<AgentScriptRouter>().Named(typeof(AgentScriptRouter).Name).LifeStyle.Transient,
                    Component.For(typeof (ISagaPersister<>)).ImplementedBy(typeof (InMemorySagaPersister<>)),
                    Component.For<ISessionFactory>().Instance(rootContainer.Resolve<ISessionFactory>()),
                    Component.For<IScopedSessionFactory>().ImplementedBy<ScopedSessionFactory>().LifeStyle.Singleton
                    );
            return c;

        }
        /// <summary>
        /// Same as the two-argument overload, with NHibernate always installed.
        /// </summary>
        public static IWindsorContainer ConfigureContainer(ConfigProperties props) {
            return ConfigureContainer(props, true);
        }

        /// <summary>
        /// With installNHibernate false, the NHibernateInstaller is skipped and only the bus,
        /// discovery and launcher registrations are made. The ArrayResolver lets constructors
        /// receive arrays of all registered implementations of a service.
        /// </summary>
        public static IWindsorContainer ConfigureContainer(ConfigProperties props, bool installNHibernate) {

            var c = new StrictContainer("service.config");
            c.AddFacility("logging", new LoggingFacility(LoggerImplementation.Log4net))
                .Kernel.Resolver.AddSubResolver(new ArrayResolver(c.Kernel));

            c.AddFacility<FactorySupportFacility>("factory.support")
                .AddFacility("starter", new StartableFacility())
                .AddFacility<JobSchedulingFacility>();

            if (installNHibernate)
                c.Install(new NHibernateInstaller());
            
            c.Install(new ServiceBusInstaller());
            c.Install(new NetworkDiscoveryServiceWindsorInstaller(props));

            //Needed for lazy loading of last step of container bootstrapping
            c.Register(
                Component.For<RootServiceLauncher>().Named("RootService").LifeStyle.Transient
                );

            // Each call replaces the static Container with the newest container.
            Program.Container = c;
            return c;

        }

        /// <summary>
        /// Forwards to the installer's method of the same name.
        /// </summary>
        [Obsolete]
        public static void RegisterSchedulerJobs(IWindsorContainer container) {
            NetworkDiscoveryServiceWindsorInstaller.RegisterSchedulerJobs(container);
        }
        [Obsolete]
        public static void RegisterComponentsByConvention(IWindsorContainer container) {
            NetworkDiscoveryServiceWindsorInstaller.RegisterComponentsByConvention(container);
        }

        /// <summary>
        /// Called from BeforeStartingServices before the container is configured.
        /// </summary>
        public static void HandleMissingDlls() {
            new DummyAssemblyHandler().Register();
        }
    }
}
