// Stand-in for Rhino.ServiceBus: finds the running saga for a message that carries no CorrelationId.
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus.Sagas
{
    public interface ISagaFinder<TSaga, TMessage> where TSaga : class, IAccessibleSaga
    {
        TSaga FindBy(TMessage message);
    }
}
