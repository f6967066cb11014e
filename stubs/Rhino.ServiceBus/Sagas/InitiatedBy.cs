// Stand-in for Rhino.ServiceBus: a message that starts a new saga.
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus.Sagas
{
    public interface InitiatedBy<T> : IMessageConsumer
    {
        void Consume(T message);
    }
}
