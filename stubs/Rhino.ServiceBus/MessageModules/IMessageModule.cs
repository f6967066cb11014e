// Stand-in for Rhino.ServiceBus: a module the bus gives its transport when it starts and stops.
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus.MessageModules
{
    public interface IMessageModule
    {
        void Init(ITransport transport);
        void Stop(ITransport transport);
    }
}
