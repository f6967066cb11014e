/*
 * Castle facility that connects NHibernate sessions to the container. It registers singleton
 * message and job modules, a session holder per thread or per web request, and a transient session
 * context. It also registers ISession, resolved from that context, and a generic saga persister.
 * It needs FactorySupportFacility to be added first and throws otherwise.
 */
using System.Web;
using Castle.Core;
using Castle.Facilities.FactorySupport;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Scheduler;
using Pridavex.VSA2.AppServices.Saga;
using NHibernate;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;

namespace Pridavex.VSA2.AppServices.Messaging
{
	public class NHibernateSessionFacility : IFacility
	{
		public void Init(IKernel kernel, Castle.Core.Configuration.IConfiguration facilityConfig)
		{
			AssertFactoryFacilityRegistered(kernel);

			// The ISession holder uses this lifestyle, so each thread or web request gets its own
			// holder.
			var lifestyle = HttpContext.Current == null ? LifestyleType.Thread : LifestyleType.PerWebRequest;

			// ISession is not opened by the container; each resolve returns the context's Current,
			// so a session must be bound before anything resolves ISession.
			kernel.Register(
			    //We need singleton instance for SimpleServiceBus
				Component.For<IMessageModule>().ImplementedBy<NHibernateSessionMessageModule>().LifeStyle.Singleton,
			    //We need singleton instance for Schedule Job
                Component.For<IJobModule>().ImplementedBy<NHibernateSessionJobModule>().LifeStyle.Singleton,
				Component.For<IContainerValue<ISession>>().ImplementedBy<ContainerValue<ISession>>().LifeStyle.Is(lifestyle),
				Component.For<INHSessionContext, IWritableNHSessionContext>().ImplementedBy<NHSessionContext>().LifeStyle.Transient,
				Component.For<ISession>().UsingFactoryMethod<ISession>(x => x.Resolve<INHSessionContext>().Current, true).LifeStyle.Transient, // the unit of work owns the session
				Component.For(typeof(ISagaPersister<>)).ImplementedBy(typeof(NHibSagaPersister<>)).LifeStyle.Transient
			);
		}


		private void AssertFactoryFacilityRegistered(IKernel kernel)
		{
			// The method returns at the first FactorySupportFacility and throws only when none is
			// found, because the ISession registration uses UsingFactoryMethod.
			foreach (var facility in kernel.GetFacilities())
				if (facility is FactorySupportFacility)
					return;

			throw new InvalidFacilityOrderingException("NHibernateSessionFacility depends on FactorySupportFacility");
		}

		public void Terminate()
		{
		}
	}
}
