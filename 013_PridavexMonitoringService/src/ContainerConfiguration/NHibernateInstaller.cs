/*
 * Container installer that adds the two NHibernate facilities, scoping first and session second,
 * so that sessions are available to the components registered elsewhere.
 */
using Castle.Windsor;
using Pridavex.VSA2.AppServices.Messaging;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;

namespace Pridavex.Monitoring.Service.ContainerConfiguration
{
    public class NHibernateInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container
                .AddFacility<NHibernateScopingFacility>()
                .AddFacility<NHibernateSessionFacility>();
        }
    }
}
