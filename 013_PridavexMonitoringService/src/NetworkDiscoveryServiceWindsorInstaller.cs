/*
 * Registers the monitoring service's components in a Castle Windsor container. The constructor
 * stores the configuration properties, and Install reads them later for the NHibernate settings
 * and the "knd.doroles" flag. Install registers the container itself first, then the scheduler
 * jobs, then one large batch of explicit and assembly-scanned registrations with their lifestyles.
 * It finishes with convention-based registration over four assemblies. The two static helpers can
 * also be called without an installer instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

using Castle.Facilities.Logging;

using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.MicroKernel.SubSystems.Conversion;
using Castle.Windsor;
using Castle.Components.Scheduler;

using Pridavex.VSA2.AppServices;
using Pridavex.VSA2.AppServices.Dsl;
using Pridavex.VSA2.AppServices.Messaging;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.AppServices.Repositories;
using Pridavex.VSA2.AppServices.ScriptManagement;
using Pridavex.VSA2.AppServices.VSA;

using Pridavex.VSA2.Model.Services;
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Commons.Curl;
using Pridavex.VSA2.Commons.Versioning;
using Pridavex.VSA2.Commons.DomainEvents;
using Pridavex.VSA2.Commons.Repositories;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.Nav;
using Pridavex.VSA2.Commons.HttpModules;
using Pridavex.VSA2.Commons.Scheduler;
                  
using Pridavex.VSA2.ScriptBuilding;
using Pridavex.VSA2.ScriptBuilding.Fluent;

using Pridavex.Monitoring.Service.AgentInstallation;
using Pridavex.Monitoring.Service.Hotfixing;
using Pridavex.Monitoring.Service.Classifier;
using Pridavex.Monitoring.Service.Synch;

using Rhino.DSL;

using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.Validator.Event;


namespace Pridavex.Monitoring.Service
{
    public class NetworkDiscoveryServiceWindsorInstaller : IWindsorInstaller
    {
		/// <summary>
		/// Configuration supplied at construction; Install reads the "nhibernate."-prefixed subset
		/// and the "knd.doroles" flag from it.
		/// </summary>
		private ConfigProperties props;

        /// <summary>
        /// Only stores the properties; nothing is read from them until Install runs.
        /// </summary>
        public NetworkDiscoveryServiceWindsorInstaller(ConfigProperties properties)
        {
		    props = properties;
        }

        /// <summary>
        /// Registration happens in four steps in this order: the container instance, the jobs, the
        /// main batch, then the conventions.
        /// </summary>
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
	    	// Name of the assembly scanned for INHConfigureAware, HotfixWatcher, IDTOExtractor,
	    	// IAppStartAware and ISystemScript types. It is looked up by name, so it may differ
	    	// from the assembly running this code.
	    	var thisAsmName = "Pridavex.NetworkDiscovery.Service";

     	    // Registering the container as an instance lets components take IWindsorContainer as a
     	    // dependency and resolve further services at run time.
     	    container.Register(
     		    Component.For<IWindsorContainer>().Instance(container)
     		);

     		// Jobs go in through their own Register call, before the main batch.
     		RegisterSchedulerJobs(container);
			
            // Singleton components share one instance for the container's lifetime, Transient ones
            // get a new instance per resolve, and ManualVSAContext gets one per thread. The
            // anonymous objects passed to DependsOn supply constructor arguments by parameter
            // name. NHibInitializer gets createSchema true, createDictionaries false, and only the
            // "nhibernate." properties. AutoClassifier and MonitoringService both get doroles from
            // "knd.doroles", which defaults to false when absent.
            container.Register(
                                Component.For<NHibInitializer>().DependsOn(new { createSchema = true, createDictionaries = false })
                                    .DependsOn(Dependency.OnValue("Properties", props.WithPrefix("nhibernate.")))
                                    .LifeStyle.Singleton,

                                Component.For<IDeviceRepository>().ImplementedBy<DeviceRepository>().LifeStyle.Transient,

                                AllTypes.Of<INHConfigureAware>()
                                    .FromAssemblyNamed(thisAsmName).Configure(x => x.LifeStyle.Transient).WithService.Base(),


				Component.For<IScopedContext>().ImplementedBy<ManualVSAContext>().LifeStyle.PerThread,

				Component.For<IProcedureActionSerializer>()
                                    .ImplementedBy<ProcedureActionSerializer>().LifeStyle.Transient,
				Component.For<ICurler>().ImplementedBy<Curler>().LifeStyle.Transient,
				Component.For<IVersionFile>().ImplementedBy<VersionFileReaderWriter>().LifeStyle.Transient,

				Component.For<IFileSystemWatcherFactory>().ImplementedBy<FileSystemWatcherFactory>().LifeStyle.Singleton,
                Component.For<HotfixWatcherFactory>()
                    .LifeStyle.Singleton,
				Component.For<HotfixWatcher>()
                    .LifeStyle.Transient,

                Component.For<IClock>().ImplementedBy<SystemClock>().LifeStyle.Singleton,

                                Component.For<IProcedureScheduler>()
				    .ImplementedBy<VSADbProcedureScheduler>()
                                    .LifeStyle.Transient,
                Component.For<IProcedureRepository>()
				    .ImplementedBy<VSAProcedureRepository>()
                                    .LifeStyle.Transient,

				Component.For<IPartitionIdFinder>()
                                    .ImplementedBy<PartitionIdFinder>()
                                    .LifeStyle.Transient,


                Component.For<SystemScriptMaintainer>()
                        .ImplementedBy<SystemScriptMaintainer>()
                        .DependsOn(new
                        {
                            callbackUrl = @"MvcControllers/agentListener/MessageFromScript.rails"
                        })
                        .LifeStyle.Transient,

                Component.For<IServiceContext>()
                        .ImplementedBy<ServiceContext>()
                        .LifeStyle.Singleton,
				

				Component.For<DependencyResolver>().LifeStyle.Transient,
                Component.For<NavRequestPublisher>().LifeStyle.Transient,

			    Component.For<ICommandLineExecutor>().ImplementedBy<SimpleCommandLineExecutor>()
				.LifeStyle.Transient,
			    AllTypes.Of<HotfixWatcher>().FromAssemblyNamed(thisAsmName)
				.Configure(x => x.LifeStyle.Singleton),
			    Component.For<IAgentInstallScriptFactory>()
			        .ImplementedBy<AgentInstallScriptFactory>().LifeStyle.Transient,
				Component.For<MonitoringServiceHotfixer>().LifeStyle.Singleton,
				Component.For<CollectorHotfixer>().LifeStyle.Singleton,
				Component.For<IDomainEventer>().ImplementedBy<DefaultDomainEventer>().LifeStyle.Singleton,
				Component.For<IAutoClassifier>().ImplementedBy<AutoClassifier>()
					.DependsOn(new { doroles = props.Value<bool>("knd.doroles", false) })
					.LifeStyle.Transient,

				Component.For<IVSAMerger>().ImplementedBy<Pridavex.VSA2.Model.Services.VSAMerger>().LifeStyle.Transient,
				Component.For<IVSASyncSourceProvider>().ImplementedBy<ActualVSASyncSourceProvider>().LifeStyle.Transient,

				Component.For<IVSADeviceRoleSource>().ImplementedBy<VSADeviceRoleSource>().LifeStyle.Transient,
				Component.For<IVSACoreSyncher>().Named("VSASyncher").ImplementedBy<VSACoreSyncher>().LifeStyle.Transient,

			    AllTypes.Of(typeof(IDTOExtractor<,>)).FromAssemblyNamed(thisAsmName)
				.Configure(x => x.LifeStyle.Transient)
				.WithService.Select((t, t2) => new List<Type>() {t2}),

			    AllTypes.Of(typeof(IDTOReader<,>)).FromAssemblyNamed("Pridavex.VSA2.AppServices")
				.Configure(x => x.LifeStyle.Transient)
				.WithService.Select((t, t2) => new List<Type>() {t2}),

				AllTypes.Of<IAppStartAware>().FromAssemblyNamed(thisAsmName)
					.Configure(x => x.LifeStyle.Transient)
					.WithService.Base(),
				AllTypes.Of<IAppStartAware>().FromAssemblyNamed("Pridavex.VSA2.AppServices")
					.Configure(x => x.LifeStyle.Transient)
					.WithService.Base(),

				Component.For<IAgentStatusCache>().ImplementedBy<AgentStatusCache>().LifeStyle.Singleton,
				Component.For<FromDeviceDTOMerger>().LifeStyle.Transient,

				Component.For<MonitoringService>()
					.Named("MonitoringService")
					.DependsOn(new { doroles = props.Value<bool>("knd.doroles", false) })
					.LifeStyle.Singleton,

			    Component.For<BuildRoot>()
			        .ImplementedBy<BuildRoot>()
			        .LifeStyle.Transient,

               AllTypes.Of<ISystemScript>()
                    .FromAssemblyNamed(thisAsmName).Configure(x => x.LifeStyle.Singleton.Forward(x.Implementation))
                    .WithService.Base(),
                    Component.For<DslFactory>().LifeStyle.Singleton,
                    Component.For<RolesDslEngine>()
                    .LifeStyle.Singleton,
                    Component.For<IDslCodeContainer, Rhino.DSL.IDslEngineStorage>()
                    .ImplementedBy<InMemoryDslEngineStorage>()
                    .LifeStyle.Singleton
			);

		    // Convention-based registration runs last, after every explicit registration above.
		    RegisterComponentsByConvention(container);
        }

		/// <summary>
		/// Hands a fixed set of assemblies to ConventionBasedComponentRegistrar and registers
		/// whatever components it yields.
		/// </summary>
		public static void RegisterComponentsByConvention(IWindsorContainer container) {
			// Each assembly is found through a type it contains: the service, the NHibernate
			// initializer, the path locator and the OS type parser.
			var asms = new[] {
				typeof(MonitoringService).Assembly,
				typeof(NHibInitializer).Assembly,
				typeof(PridavexPathLocator).Assembly,
				typeof(IVSAOsTypeParser).Assembly
			};

			// The registrar's selection rules live in ConventionBasedComponentRegistrar; this
			// method only chooses which assemblies it scans.
			var reg = new ConventionBasedComponentRegistrar();

			container.Register(reg.ComponentsFrom(asms));
		}

        /// <summary>
        /// Scans the assembly that holds Program for IJob implementations. Each one is registered
        /// as transient under its base service and named after its short class name, so two job
        /// classes with the same short name would need the same component name. A DummyJobModule
        /// singleton is registered as the IJobModule.
        /// </summary>
        public static void RegisterSchedulerJobs(IWindsorContainer container)
        {    
            container.Register(
                AllTypes.Of<IJob>()
                    .FromAssembly(typeof(Program).Assembly)
                    .WithService.Base().Configure(x => x.Named(x.Implementation.Name).LifeStyle.Transient),
                Component.For<IJobModule>().ImplementedBy<DummyJobModule>().LifeStyle.Singleton
            );
        }
    }
}
