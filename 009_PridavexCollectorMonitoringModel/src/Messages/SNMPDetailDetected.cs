/*
 * Message reporting SNMP device details for an agent, marked with an ExpireAfter attribute of six
 * hours alongside its serialization attributes.
 */
using System;
using Pridavex.VSA2.Commons.Message;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [ProtoContract]
    [ExpireAfter(Hours = 6)]
    [Serializable]
    public class SNMPDetailDetected : ICollectorMessage
    {
        private decimal agentId;
        /// <summary>
        /// Tags 1 and 2 mirror NewDevicesDiscovered, though element types differ.
        /// </summary>
        [ProtoMember(1)]
        public decimal AgentId
        {
            get => agentId;
            set => agentId = value;
        }

        private MrtgDevice[] devices;
        [ProtoMember(2)]
        public MrtgDevice[] Devices
        {
            get => devices;
            set => devices = value;
        }
    }
}
