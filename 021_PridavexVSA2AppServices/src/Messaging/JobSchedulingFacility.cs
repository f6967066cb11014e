/*
 * Castle facility that registers the job scheduling parts. The scheduler, an in-memory job store,
 * a simple job runner and a Windsor-based job factory are registered as singletons, so the whole
 * container shares one of each. BlockingJobRunner is registered as transient, so each resolve gets
 * a new instance.
 */
using Castle.Components.Scheduler;
using Castle.Components.Scheduler.JobStores;
using Castle.Components.Scheduler.WindsorExtension;
using Castle.Core.Configuration;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Pridavex.VSA2.Commons.Scheduler;
using Rhino.ServiceBus.Internal;

namespace Pridavex.VSA2.AppServices.Messaging
{
	public class JobSchedulingFacility : IFacility
	{
		public void Init(IKernel kernel, IConfiguration facilityConfig)
		{
			kernel.Register(
				Component.For<IScheduler>()
					.ImplementedBy<DefaultScheduler>()
					.LifeStyle.Singleton,
				Component.For<IJobStore>()
					.ImplementedBy<MemoryJobStore>()
					.LifeStyle.Singleton,
				Component.For<IJobRunner>()
					.ImplementedBy<SimpleJobRunner>()
					.LifeStyle.Singleton,
				Component.For<IJobFactory>()
					.ImplementedBy<WindsorJobFactory>()
					.LifeStyle.Singleton,
                Component.For<BlockingJobRunner>()
                    .LifeStyle.Transient
				);
		}

		public void Terminate()
		{ }
	}
}
