// Stand-in for Rhino.ServiceBus: a send-only bus.
namespace Rhino.ServiceBus
{
    public interface IOnewayBus
    {
        void Send(params object[] messages);
    }
}
