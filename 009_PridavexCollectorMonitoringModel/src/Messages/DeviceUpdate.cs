/*
 * Protobuf message carrying a batch of device records from one agent, along with where the
 * information came from.
 */
using System;
using ProtoBuf;
using Pridavex.VSA2.Commons.Message;


namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ProtoContract]

   
    [ExpireAfter(Hours = 3)]
    public class DeviceUpdate : ICollectorMessage
    {
        /// <summary>
        /// Protobuf identifies each field by its number, so renumbering one breaks compatibility
        /// with peers already using these numbers.
        /// </summary>
        [ProtoMember(1)]
        public decimal AgentId { get; set; }
        [ProtoMember(2)]
        public DeviceDTO[] Devices { get; set; }
        [ProtoMember(3)]
        public InfoSource InfoSource { get; set; }
    }
}
