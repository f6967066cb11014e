// Stand-in for Rhino.ServiceBus: reads <messages> from its facility configuration and registers a send-only IOnewayBus.
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.Serializers;

namespace Rhino.ServiceBus.Impl
{
    public class OnewayRhinoServiceBusFacility : AbstractFacility
    {
        protected override void Init()
        {
            var owners = MessageOwners.Read(FacilityConfig);
            Kernel.Register(
                Component.For<IReflection>().ImplementedBy<DefaultReflection>(),
                Component.For<IMessageSerializer>().ImplementedBy<XmlMessageSerializer>(),
                Component.For<IOnewayBus>().UsingFactoryMethod(k => new OnewayBus(owners, k.Resolve<IMessageSerializer>())));
        }
    }
}
