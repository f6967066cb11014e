// Stand-in for Rhino.ServiceBus: what the bus reads and sets on any saga.
using System;

namespace Rhino.ServiceBus.Internal
{
    public interface IAccessibleSaga
    {
        Guid Id { get; set; }
        bool IsCompleted { get; set; }
    }
}
