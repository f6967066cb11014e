// Stand-in for Rhino.ServiceBus: loads and stores the sagas between messages.
using System;

namespace Rhino.ServiceBus.Internal
{
    public interface ISagaPersister<TSaga> where TSaga : class, IAccessibleSaga
    {
        TSaga Get(Guid id);
        void Save(TSaga saga);
        void Complete(TSaga saga);
    }
}
