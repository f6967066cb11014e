// Stand-in for Rhino.ServiceBus: reads <bus endpoint threadCount numberOfRetries logEndpoint/> and <messages> from its
// facility configuration and registers the bus (IStartableServiceBus, IServiceBus), its serializer, error action and modules.
using System;
using System.Collections.Generic;
using System.Configuration;
using Castle.Core.Configuration;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;
using Rhino.ServiceBus.Msmq;
using Rhino.ServiceBus.Msmq.TransportActions;
using Rhino.ServiceBus.Serializers;

namespace Rhino.ServiceBus.Impl
{
    public class RhinoServiceBusFacility : AbstractFacility
    {
        private readonly List<Type> messageModules = new List<Type>();

        public RhinoServiceBusFacility AddMessageModule<TModule>() where TModule : IMessageModule
        {
            messageModules.Add(typeof(TModule));
            return this;
        }

        // the stand-in's queue folders are made when used
        public RhinoServiceBusFacility DisableQueueAutoCreation()
        {
            return this;
        }

        protected override void Init()
        {
            var bus = FacilityConfig == null ? null : FacilityConfig.Children["bus"];
            if (bus == null || string.IsNullOrEmpty(bus.Attributes["endpoint"]))
                throw new ConfigurationErrorsException("The rhino.esb facility needs <bus endpoint=\"msmq://host/queue\"/> in its configuration");
            var endpoint = new Uri(bus.Attributes["endpoint"]);
            var threadCount = Int(bus, "threadCount", 1);
            var numberOfRetries = Int(bus, "numberOfRetries", 5);
            var logEndpoint = bus.Attributes["logEndpoint"];
            var owners = MessageOwners.Read(FacilityConfig);

            Kernel.Register(
                Component.For<IReflection>().ImplementedBy<DefaultReflection>(),
                Component.For<IMessageSerializer>().ImplementedBy<XmlMessageSerializer>(),
                Component.For<IMsmqTransportAction>().ImplementedBy<ErrorAction>().Named(typeof(ErrorAction).FullName)
                    .DependsOn(Dependency.OnValue("numberOfRetries", numberOfRetries)),
                Component.For<IStartableServiceBus, IServiceBus>()
                    .UsingFactoryMethod(k => new DefaultServiceBus(k, k.Resolve<IMessageSerializer>(), endpoint, threadCount, owners)));
            foreach (var module in messageModules)
            {
                var registration = Component.For<IMessageModule>().ImplementedBy(module);
                if (logEndpoint != null)
                    registration = registration.DependsOn(Dependency.OnValue("logQueue", new Uri(logEndpoint)));
                Kernel.Register(registration);
            }
        }

        private static int Int(IConfiguration bus, string name, int defaultValue)
        {
            var value = bus.Attributes[name];
            return string.IsNullOrEmpty(value) ? defaultValue : int.Parse(value);
        }
    }
}
