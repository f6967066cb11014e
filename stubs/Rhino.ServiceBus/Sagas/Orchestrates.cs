// Stand-in for Rhino.ServiceBus: a message handled by a running saga (found by its CorrelationId or a finder).
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus.Sagas
{
    public interface Orchestrates<T> : IMessageConsumer
    {
        void Consume(T message);
    }
}
