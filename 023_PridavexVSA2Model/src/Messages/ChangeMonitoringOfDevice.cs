using System;

namespace Pridavex.VSA2.Model.Messages
{
    [Serializable]
    public class ChangeMonitoringOfDevice
    {
        public long[] DeviceIDs { get; set; }
        public bool Ignore { get; set; }
    }
}
