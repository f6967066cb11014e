namespace Pridavex.VSA2.Web
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Castle.Core;
    using Castle.Core.Logging;
    using Castle.MicroKernel;
    using Castle.MicroKernel.Facilities;
    using Castle.MicroKernel.Registration;
    using Castle.MicroKernel.Resolvers.SpecializedResolvers;
    using Castle.Windsor;
    using Castle.MonoRail.WindsorExtension;
    using Commons;
    using Controllers;
    using Pridavex.VSA2.Commons;
    using Pridavex.VSA2.Commons.ExtJSHelpers;
    using Pridavex.VSA2.Commons.HttpModules;
    using Pridavex.VSA2.Commons.IoCHelpers;
    using Pridavex.VSA2.Commons.Localization;
    using Pridavex.VSA2.Commons.Message;
    using Pridavex.VSA2.Commons.Nav;
    using Pridavex.VSA2.Commons.NHibernate;
    using Pridavex.VSA2.Commons.Repositories;
    using Pridavex.VSA2.Commons.Utility;
    using Pridavex.VSA2.Commons.VSA;
    using Pridavex.VSA2.Model;
    using Pridavex.VSA2.Model.Messages;
    using Pridavex.VSA2.Model.Repositories;
    using Pridavex.VSA2.Model.Services;
    using Pridavex.VSA2.AppServices;
    using Pridavex.VSA2.AppServices.AssemblyGeneration;
    using Pridavex.VSA2.AppServices.Authorization;
    using Pridavex.VSA2.AppServices.Messaging;
    using Pridavex.VSA2.AppServices.Repositories;
    using Pridavex.VSA2.AppServices.VSA;
    using Pridavex.VSA2.Web.Controllers.Collectors;
    using Pridavex.VSA2.Web.Controllers.Dashboards;
    using Pridavex.VSA2.Web.Controllers.ItemContext;
    using Pridavex.VSA2.Web.Exceptions;
    using Pridavex.VSA2.Web.Modules;
    using Pridavex.Commons.VSA.Utility;
    using Pridavex.SimpleServiceBus;
    using Pridavex.SimpleServiceBus.Transport;
    using log4net;
    using Castle.Facilities.Logging;
    using Castle.Facilities.FactorySupport;
    using Castle.MonoRail.Framework;
    using Rhino.DSL;
    using Rhino.ServiceBus.Impl;
    using Newtonsoft.Json;
    using log4net.Config;
    using Pridavex.VSA2.AppServices.Dsl;
    using global::NHibernate;

    public class KNDMarker { }

    public class Global : System.Web.HttpApplication, IContainerAccessor
    {
        private static ILog logger = LogManager.GetLogger(typeof(Global));
        private static readonly IWindsorContainer container = InitializeContainer();
        private static bool Initialized;
        private static Exception StartupException;
        private bool isKND = true;

        protected Global()
        {
            // This event is fired first, to provide authentication and load root data
            BeginRequest += new EventHandler(OnBeginRequest);

            // This event is fired last, to cleanup DB session info
            EndRequest += new EventHandler(OnEndRequest);

            Error += OnUncaughtError;
        }

        /// <summary>
        /// Should not normally be used - use the instance property
        /// <see cref="Container"/> instead. Public so it can be used in the
        /// WCF host, which can only be initiated with static references.
        /// </summary>
        public static IWindsorContainer SharedContainer { get { return container; } }

        /// <summary>
        /// <see cref="IContainerAccessor"/>
        /// </summary>
        public IWindsorContainer Container { get { return container; } }

        private void OnEndRequest(object sender, EventArgs e)
        {
            /* Clean up the per-request ISession singleton
            * - To release the DB connection
            * - To make sure no unsaved data lingers from the last request
            */
            IWritableNHSessionContext sessionContext = Container.Resolve<IWritableNHSessionContext>();
            sessionContext.Unbind();
        }

        private void OnBeginRequest(object sender, EventArgs e)
        {
            if (!Initialized)
            {
                throw new ApplicationNotInitializedException();
            }

            //Create the per-request handle to the VSA model
            WebVSAContext ctx = Container.Resolve<IWebContextFactory>().Create();
            
            //Put that handle in the container for downstream code
            var ctxHolder = Container.Resolve<IContainerValue<WebVSAContext>>();
            ctxHolder.Set(ctx);

            /* Generate the per-request ISession singleton
             * - Starts at same time as the VSAContext is created
             * - Will be flushed to the DB when the VSAContext is saved
             * - Will be closed with EndRequest()
             */
            IScopedSessionFactory scopedSessionFactory = Container.Resolve<IScopedSessionFactory>();
            ISession session = scopedSessionFactory.OpenSession();
            IWritableNHSessionContext sessionContext = Container.Resolve<IWritableNHSessionContext>();
            sessionContext.Bind(session);
        }
        
        public void Application_Start(object sender, EventArgs e)
        {
            try
            {
                string appPath = System.Web.HttpRuntime.AppDomainAppVirtualPath.ToString().ToLower();
                appPath = appPath.Replace("/", "");
                if (appPath == "kamcontrollers" || appPath == "kavcontrollers")
                    isKND = false;
                else
                {
                    container.Register(Component.For<KNDMarker>().LifeStyle.Singleton);
                }

                HandleMissingDlls();

                //We include this here because some hosts (IIS) don't call
                //back over the IHostingEnvironment interface after initialization.
                AddExternalModules();

                Container.Resolve<NHibInitializer>().CreateConfigurationAndSessionFactory();

                DoStartup();

                Initialized = true;
            }
            catch (Exception ex)
            {
                StartupException = ex;
            }
        }

        public static IWindsorContainer InitializeContainer()
        {
            //Configures log4net itself
            XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.xml")));
            var controllerAssembly = typeof(VSAController).Assembly;

            var container = new StrictContainer("windsor.config");

            container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel));


            container
                .AddFacility("logging", new LoggingFacility(LoggerImplementation.Log4net))
                .AddFacility<FactorySupportFacility>("factory.support")
                .AddFacility<MonoRailFacility>("rails")
                //Rhino & MSMQ setup
                .AddFacility<OnewayRhinoServiceBusFacility>("one.way.rhino.esb")
                .AddFacility<NHibernateScopingFacility>()
                .AddFacility<NHibernateSessionFacility>()

                .Register(

                //So that we can get to the container to dynamically resolve page controllers
                Component.For<IWindsorContainer>().Instance(container),

                //The webcontext doesn't have a CCtor, and registering it as a regular scoped thing
                //creates an unresolved circular reference during container registration.
                //Instead, we inject a provider of the context which is not evaluated
                //until we actually ask for the instance.
                Component.For<ISiteContext>().ImplementedBy<HttpSiteContext>().LifeStyle.Singleton,

                Component.For<IAuthorizationService>().ImplementedBy<AuthorizationService>().LifeStyle.Transient,

                Component.For<NHibInitializer>()
                    .DependsOn(new { monitorOnly = false, exportSchema = true })
                    .DependsOn(Dependency.OnValue("Properties", NHibernateSettings.FromAppSettings()))
                    .LifeStyle.Transient,

                //For DateTime Kon and Koff, which is json serializer specific
                Component.For<LocalDateTimeConverter>().LifeStyle.Singleton,

                Component.For<INHSessionScoper, UserNHSessionScoper>().ImplementedBy<UserNHSessionScoper>()
                    .LifeStyle.Transient,

                Component.For<INHConfigureAware, ScopeEntityToUser>().ImplementedBy<ScopeEntityToUser>().LifeStyle.Singleton,

                Component.For<ScopeEntityToUser.EventHandler>().LifeStyle.Transient,

                Component.For<IWebContextFactory>().ImplementedBy<WebContextFactory>().LifeStyle.Transient,
                Component.For<IContainerValue<WebVSAContext>>().ImplementedBy<ContainerValue<WebVSAContext>>().LifeStyle.PerWebRequest,
                Component.For<IScopedContext, IFullVSAContext>()
                    .UsingFactoryMethod(x => container.Resolve<IContainerValue<WebVSAContext>>().Current).LifeStyle.Transient,

                //Collector progress monitor
                Component
                    .For<ICollectorProgressSubscriber>().ImplementedBy<CollectorProgressSubscriber>().LifeStyle.Singleton,

                AllTypes.Of(typeof(IDTOExtractor<,>)).FromAssembly(controllerAssembly)
                    .Configure(x=>x.LifeStyle.Transient)
                    .WithService.Select((t,t2)=>new[]{t2}),

                Component.For<IDeviceRepository>()
                    .ImplementedBy<DeviceRepository>().LifeStyle.Transient,

                Component.For<DependencyResolver>().LifeStyle.Transient,
                Component.For<NavRequestPublisher>().LifeStyle.Transient,

                //Pridavex.SimpleServiceBus
                Component
                    .For<ISimpleServiceBus>().ImplementedBy<SimpleOneWayRhinoServiceBus>().LifeStyle.Singleton,
                
                //Granting access to utilities via DI
                Component
                    .For<IClock>().ImplementedBy<SystemClock>().LifeStyle.Singleton,

                Component.For<JsonSerializer>()
                    .ImplementedBy<JsonSerializer>().LifeStyle.PerWebRequest.DependsOn(Property.ForKey("NullValueHandling").Eq(NullValueHandling.Ignore)),

                Component
                    .For<IXlator>().ImplementedBy<DBXlator>().LifeStyle.Transient,
                
                Component
                    .For<IBatchXlator>().ImplementedBy<DBBatchXlator>().LifeStyle.Singleton,

                //Cached agent statuses
                Component
                    .For<IAgentStatusCache>().ImplementedBy<AgentStatusCache>().LifeStyle.Singleton,
                Component
                    .For<MarkupXlator>().LifeStyle.Transient,

                Component
                    .For<Consumes<FullAgentRosterUpdate>>().ImplementedBy<AgentCacheSubscriber>().LifeStyle.Transient,

                AllTypes.Of(typeof(Consumes<>)).FromAssembly(controllerAssembly)
                    .Configure(All=>All.LifeStyle.Transient).WithService.Base(),

                AllTypes.Of<IController>().FromAssembly(controllerAssembly)
                    .Configure(x => x.LifeStyle.Transient),

                AllTypes.Of<IAppStartAware>().FromAssembly(controllerAssembly)
                    .Configure(x => x.LifeStyle.Transient).WithService.Base(),

                AllTypes.Of<INHConfigureAware>().FromAssembly(controllerAssembly)
                    .Configure(x => x.LifeStyle.Transient).WithService.Base(),

                //To get all the message handlers
                AllTypes.Of<IMessageHandler<NavRequestMessage>>().FromAssembly(controllerAssembly)
                    .Configure(x => x.LifeStyle.Transient).WithService.Base(),

                AllTypes.Of<ViewComponent>().FromAssemblyNamed("Pridavex.VSA2.Commons")
                    .Configure(x => x.LifeStyle.Transient),

                Component.For<ExtStoreComponent>()
                    .Named("ExtStoreComponent")
                    .ImplementedBy(typeof(ExtStoreComponent)).LifeStyle.Transient,

                AllTypes.Of(typeof(IColumnsetContributor<>)).FromAssembly(controllerAssembly)
                    .Configure(x => x.LifeStyle.Singleton).WithService.FirstInterface(),

                AllTypes.Of(typeof(IColumnsetRepository<>)).FromAssembly(controllerAssembly)
                    .Configure(x => x.LifeStyle.Singleton).WithService.FirstInterface(),

                Component.For<NetworkedDeviceColumnsetHelper,IColumnsetSupplier>().Named("itemcontext.pridavex.monitoring.nodes")
                    .ImplementedBy(typeof(NetworkedDeviceColumnsetHelper)).LifeStyle.Transient,


                AllTypes.Of<IPermissionsRegistry>().FromAssembly(controllerAssembly)
                    .Configure(x => x.Named(x.Implementation.Name.Replace("Permissions", "")).LifeStyle.Transient),

                //Dynamic Rhino DSL support
                Component.For<DslFactory>().LifeStyle.Singleton
                    .OnCreate(
                    (kernel, instance)=>
                    instance.Register<RolesDsl>(kernel.Resolve<RolesDslEngine>())),

                AllTypes.Of<DslEngine>()
                    .FromAssembly(typeof(Pridavex.VSA2.AppServices.NHibInitializer).Assembly)
                    .Configure(x => x.LifeStyle.Singleton),

                Component.For<IDslCodeContainer, IDslEngineStorage>().ImplementedBy<InMemoryDslEngineStorage>().LifeStyle.Singleton,


                //For Dashboards

                AllTypes
                    .Of<IPartDefinitionProvider>()
                    .FromAssembly(controllerAssembly)
                    .Configure(x => x.LifeStyle.Transient).WithService.Base(),

                AllTypes.Of<IService>()
                    .FromAssembly(typeof(NHibInitializer).Assembly)
                    .WithService.FirstInterface()
                    .Configure(x => x.LifeStyle.Transient.OnlyNewServices())
                );

            RegisterComponentsByConvention(container);

            logger.Info("Configuration loaded...");

            return container;
        }

        /// <summary>
        /// Registers all components in assemblies using a specific set of coventions.
        /// </summary>
        /// <remarks>
        /// Simplifies adding a lot of processing components.
        /// </remarks>
        /// <param name="container"></param>
        public static void RegisterComponentsByConvention(IWindsorContainer container)
        {
            Assembly[] assembly = new Assembly[]{typeof(Pridavex.VSA2.AppServices.NHibInitializer).Assembly,
                typeof(Pridavex.VSA2.Commons.VSA.PridavexPathLocator).Assembly,
                typeof(Global).Assembly};

            var k = new ConventionBasedComponentRegistrar();
            container.Register(k.ComponentsFrom(assembly));
        }

        /// <summary>
        /// Registers the IContainerAware modules found in the web assemblies
        /// of the bin folder and lets each of them add to the container.
        /// </summary>
        public void AddExternalModules()
        {
            logger.Info("Adding external modules...");
            //Register for externally supplied IContainerAware HttpModules
            string binPath = System.IO.Path.Combine(Server.MapPath("~"), "bin");
            var dlls = Array.FindAll(Directory.GetFiles(binPath, "*.dll"), dll => System.Text.RegularExpressions.Regex.IsMatch(Path.GetFileName(dll), @"^pridavex\..*\.web.*\.dll$", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
            foreach (var dll in dlls)
            {
                logger.InfoFormat("Discovered '{0}", dll);
                Container.Register(AllTypes.Of<IContainerAware>().FromAssemblyNamed(Path.GetFileNameWithoutExtension(dll))
                                       .Configure(x => x.LifeStyle.Singleton)
                                       .WithService.Base());
            }

            //Add any external code to the DI container.
            foreach (var module in Container.ResolveAll<IContainerAware>())
            {
                module.AddToContainer(Container);
            }
        }

        public void DoStartup()
        {
            //Run through the app code at the end of the container
            foreach (var startup in Container.ResolveAll<IAppStartAware>())
            {
                startup.Start();
            }
        }

        /// <summary>
        /// Rhino.ServiceBus doesn't appear to give you a way
        /// to start up without subscribing at the same time.
        /// </summary>
        public void StartBus()
        {
            logger.Info("Starting bus...");
            var bus = Container.Resolve<ISimpleServiceBus>();
            bus.Subscribe("VSA");
            bus.Start();
            logger.Info("Bus started");
        }

        private void OnUncaughtError(object sender, EventArgs e)
        {
            var excp = Server.GetLastError();
            logger.Error(excp);
            Server.ClearError();
            Response.Write("<html><body>");

            if (excp is ApplicationNotInitializedException)
            {
                Response.Write("<p>The application failed to initialize. The original error was:</p>");
                PrintError(StartupException);
            }
            else if (excp is NoSessionException)
            {
                Response.Write("You are not logged in.");
            }
            else if (Request.IsLocal)
            {
                PrintError(excp);
            }
            else
            {
                Response.Write("<p>An unexpected error occurred.</p>");
            }

            Response.Write("</body></html>");
        }

        private void PrintError(Exception excp)
        {
            //Collect the stacktraces in reverse order, so that the 
            //user can see the "real" error before worrying about the framework
            //   stuff that wrapped it.
            var exceptionChain = new List<Exception>();
            for (var ex = excp; ex != null; ex = ex.InnerException)
            {
                exceptionChain.Add(ex);
            }
            exceptionChain.Reverse();

            foreach (var exception in exceptionChain)
            {
                Response.Write(string.Format("<p><strong>{0}</strong></p>", Server.HtmlEncode(exception.Message)));
                Response.Write(string.Format("<p><i>{0}</i></p>", Server.HtmlEncode(exception.GetType().ToString())));
                Response.Write(string.Format("<p bgcolor='#ffffcc'>{0}</p>", Server.HtmlEncode(exception.StackTrace)));
                Response.Write("<p></p>");
            }
        }

        public void HandleMissingDlls()
        {
            new DummyAssemblyHandler().Register();
        }
    }

    /// <summary>
    /// Used for startup detection: thrown for requests that arrive before
    /// Global.Application_Start has completed successfully.
    /// </summary>
    class ApplicationNotInitializedException : Exception { }
}
