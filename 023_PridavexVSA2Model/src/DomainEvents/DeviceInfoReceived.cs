using Pridavex.VSA2.Commons.DomainEvents;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.Model.DomainEvents
{
    public class DeviceInfoReceived : IDomainEvent
    {
        public NetworkedDevice Device { get; set; }
    }
}
