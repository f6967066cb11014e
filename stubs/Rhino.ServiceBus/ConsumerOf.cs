// Stand-in for Rhino.ServiceBus: a consumer of one message type, resolved from the container for each message.
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus
{
    public interface ConsumerOf<T> : IMessageConsumer
    {
        void Consume(T message);
    }
}
