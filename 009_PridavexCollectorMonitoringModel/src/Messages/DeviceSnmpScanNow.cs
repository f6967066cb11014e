using System;

using Pridavex.VSA2.Commons.Message;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    /// <summary>
    /// Ask the devicePatrol to scan the specified device for snmp updates
    /// </summary>
    [Serializable]
    [ProtoContract]
    [ExpireAfter(Minutes = 30)]
    public class DeviceSnmpScanNow
    {
        [ProtoMember(1)]
        public Guid DeviceID { get; set; }
    }
}
