using System;

namespace Pridavex.VSA2.Model.Targets
{
    public class DeviceService
    {
        public virtual long Id { get; set; }
        public virtual NetworkedDevice Device { get; set; }
        public virtual string Name { get; set; }
        public virtual string OidKey { get; set; }
        public virtual DateTime ScanTime { get; set; }
        public virtual int Status { get; set; }
    }
}
