// Stand-in for Rhino.ServiceBus: a message that names the saga it belongs to.
using System;

namespace Rhino.ServiceBus.Sagas
{
    public interface ISagaMessage
    {
        Guid CorrelationId { get; set; }
    }
}
