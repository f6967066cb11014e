using System;

namespace Pridavex.VSA2.Commons.Collector.Messages
{
    /// <summary>
    /// Tells the core which admin installed a collector on which device.
    /// </summary>
    [Serializable]
    public class CollectorInstalledMessage
    {
        public CollectorInstalledMessage(long deviceId, long adminId)
        {
            DeviceId = deviceId;
            AdminId = adminId;
        }

        public long DeviceId { get; private set; }
        public long AdminId { get; private set; }
    }
}
