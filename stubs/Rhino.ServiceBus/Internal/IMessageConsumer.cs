// Stand-in for Rhino.ServiceBus: marks a message consumer.
namespace Rhino.ServiceBus.Internal
{
    public interface IMessageConsumer
    {
    }
}
