using System;
using Pridavex.VSA2.Model.Events;

namespace Pridavex.VSA2.Model.Targets
{
    /// <summary>
    /// What open and historical events of a device have in common.
    /// </summary>
    public abstract class DeviceEvent
    {
        public virtual long Id { get; set; }
        public virtual NetworkedDevice Device { get; set; }
        public virtual NetworkedDevice ReportingDevice { get; set; }
        public virtual string Category { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual EventSeverity Severity { get; set; }
        public virtual DateTime First { get; set; }
        public virtual DateTime Last { get; set; }
        public virtual int Count { get; set; }
    }
}
