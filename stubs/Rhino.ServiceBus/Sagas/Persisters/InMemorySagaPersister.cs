// Stand-in for Rhino.ServiceBus: keeps the running sagas of one type in memory.
using System;
using System.Collections.Generic;
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus.Sagas.Persisters
{
    public class InMemorySagaPersister<TSaga> : ISagaPersister<TSaga> where TSaga : class, IAccessibleSaga
    {
        private readonly Dictionary<Guid, TSaga> sagas = new Dictionary<Guid, TSaga>();

        public TSaga Get(Guid id)
        {
            lock (sagas)
            {
                TSaga saga;
                return sagas.TryGetValue(id, out saga) ? saga : null;
            }
        }

        public void Save(TSaga saga)
        {
            lock (sagas)
                sagas[saga.Id] = saga;
        }

        public void Complete(TSaga saga)
        {
            lock (sagas)
                sagas.Remove(saga.Id);
        }
    }
}
