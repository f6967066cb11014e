/*
 * Batch report from one agent of each device's last SNMP walk, tagged with the source of that
 * information and marked to expire after three hours.
 */
#region
using System;

using Pridavex.VSA2.Commons.Message;
using ProtoBuf;
#endregion

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ExpireAfter(Hours = 3)]
    [ProtoContract]
    public class DeviceLastSnmpWalkUpdate : ICollectorMessage
    {
        [ProtoMember(1)]
        public decimal AgentId { get; set; }
        [ProtoMember(2)]
        public DeviceLastSnmpWalkDTO[] Devices { get; set; }
        [ProtoMember(3)]
        public InfoSource InfoSource { get; set; }
    }
}
