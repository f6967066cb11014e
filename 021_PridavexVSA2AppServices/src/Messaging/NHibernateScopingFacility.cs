/*
 * Castle facility that sets up partition scoping for NHibernate. It registers a singleton scoped
 * session factory, a transient session scoper and entity partitioner, the partitioner's event
 * handler and the partition message module. It must be added before NHibernateSessionFacility and
 * throws if that facility is already present.
 */
using System.Web;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.AppServices.VSA;
using Rhino.ServiceBus.MessageModules;

namespace Pridavex.VSA2.AppServices.Messaging
{
	public class NHibernateScopingFacility : IFacility
	{
		public void Init(IKernel kernel, Castle.Core.Configuration.IConfiguration facilityConfig)
		{
			AssertNHibernateSessionFacilityNotLoaded(kernel);

			// The event handler lives per thread outside a web request and per web request inside
			// one; the choice is fixed when the facility initialises.
			var lifestyle = HttpContext.Current == null ? LifestyleType.Thread : LifestyleType.PerWebRequest;

			kernel.Register(
				Component.For<IScopedSessionFactory>().ImplementedBy<ScopedSessionFactory>().LifeStyle.Singleton,
				Component.For<INHSessionScoper>().ImplementedBy<NHSessionFilterScoper>().LifeStyle.Transient,
				Component.For<INHConfigureAware>().ImplementedBy<EntityPartitioner>().LifeStyle.Transient,
				Component.For<EntityPartitioner.EventHandler>().LifeStyle.Is(lifestyle),
				Component.For<IMessageModule>().ImplementedBy<AutomaticPartitionMessageModule>().LifeStyle.Singleton);
		}

		private void AssertNHibernateSessionFacilityNotLoaded(IKernel kernel)
		{
			// Only facilities that were already added are checked, so the rule is enforced when
			// this facility comes second.
			foreach (var facility in kernel.GetFacilities())
				if (facility is NHibernateSessionFacility)
					throw new InvalidFacilityOrderingException("NHibernateScopingFacility must be registered before NHibernateSessionFacility");
		}

		public void Terminate()
		{ }
	}
}
