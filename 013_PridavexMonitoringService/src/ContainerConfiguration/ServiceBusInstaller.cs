/*
 * Configures the Rhino service bus in the Windsor container and registers the bus-related
 * components and this assembly's message handlers. The bus facility is added with two message
 * modules and without automatic queue creation. The default error action is then swapped out, and
 * the custom bus wrapper, bus manager and slowdown module are registered as singletons. Handlers,
 * consumers, sagas, saga finders and saga persisters found in this assembly are registered as
 * transient components. The facility has to be added before the removal step, because the
 * component being removed is one the facility registers.
 */
using System.Reflection;
using Pridavex.VSA2.AppServices.Messaging;
using Pridavex.VSA2.Commons.DomainEvents;
using Pridavex.Monitoring.Service.DatabaseChannel;
using Pridavex.Monitoring.Service.MessageModules;
using Pridavex.SimpleServiceBus;
using Pridavex.SimpleServiceBus.Management;
using Pridavex.SimpleServiceBus.Transport;
using Pridavex.VSA2.AppServices.Serialization;
using Rhino.ServiceBus;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;
using Rhino.ServiceBus.Msmq;
using Rhino.ServiceBus.Msmq.TransportActions;
using Rhino.ServiceBus.Sagas;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Castle.MicroKernel;
using Castle.MicroKernel.SubSystems.Configuration;

namespace Pridavex.Monitoring.Service.ContainerConfiguration
{
    internal class ServiceBusInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // Every type scan below is limited to the assembly that contains this installer.
            var assemblySelf = GetType().Assembly;

            // Queue auto-creation is disabled, so the queues the bus uses have to exist before it
            // starts.
            container.AddFacility("rhino.esb",
                new RhinoServiceBusFacility()
                    .AddMessageModule<ExpireMessages>()
                    .AddMessageModule<MessageLoggingModule>()
                    .DisableQueueAutoCreation());

            // The facility's ErrorAction component is looked up by its full type name and removed,
            // so that the replacement transport action below is used instead.
            container.Kernel.RemoveComponent(typeof(ErrorAction).FullName);

            // The replacement action is a singleton with consumptionRetries set to 0.
            container.Register(
                Component
                    .For<IMsmqTransportAction>()
                    .ImplementedBy<NoErrorQueueErrorAction>()
                    .LifeStyle.Singleton
                    .DependsOn(new {consumptionRetries = 0})
                );

            // Handles<> and ConsumerOf<> registrations allow multiple matches, so a type picked up
            // by more than one of these scans can still be registered.
            container.Register(
                Component
                    .For<IMessageModule>()
                    .Named("slowdownmessages")
                    .ImplementedBy<SlowDown>()
                    .LifeStyle.Singleton,

                Component.For<ISimpleServiceBus>()
                    .ImplementedBy<SimpleRhinoServiceBus>()
                    .LifeStyle.Singleton,

                Component.For<IBusManager>()
                    .ImplementedBy<DummyBusManager>()
                    .LifeStyle.Singleton,

                AllTypes.Of(typeof(Handles<>))
                    .FromAssembly(assemblySelf)
                    .Configure(x => x.LifeStyle.Transient)
                    .AllowMultipleMatches(),
                
                AllTypes.Of(typeof(ConsumerOf<>))
                    .FromAssembly(assemblySelf)
                    .Configure(x => x.LifeStyle.Transient)
                    .AllowMultipleMatches(),
                
                AllTypes.Of(typeof(ISaga<>))
                    .FromAssembly(assemblySelf)
                    .Configure(x => x.LifeStyle.Transient),

                AllTypes.Of(typeof(ISagaFinder<,>))
                    .FromAssembly(assemblySelf)
                    .Configure(x => x.LifeStyle.Transient),

                AllTypes.Of(typeof(ISagaPersister<>))
                    .FromAssembly(assemblySelf)
                    .Configure(x => x.LifeStyle.Transient)
                    .WithService.FirstInterface()
                );
        }
    }
}
