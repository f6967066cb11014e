#region
using System;

using Pridavex.VSA2.Commons.Message;
using ProtoBuf;
#endregion

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    /// <summary>
    /// Queued in the UI when a device is selected for monitoring.
    ///
    /// Edge case handling: if within the queue expiration timespan the device is unselected and then selected again
    /// whichever was queued first will be processed and the other ignored.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [ExpireAfter(Minutes = 30)]
    public class MonitorDevice
    {
        [ProtoMember(1)]
        public Guid DeviceID { get; set; }
        [ProtoMember(2)]
        public bool Ignore { get; set; }
    }
}
