/*
 * Message carrying an agent id and an array of discovered devices, serializable through
 * protobuf-net or the binary formatter.
 */
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [ProtoContract]
    [Serializable]
    public class NewDevicesDiscovered : ICollectorMessage
    {
        private decimal agentId;
        [ProtoMember(1)]
        public decimal AgentId
        {
            get => agentId;
            set => agentId = value;
        }

        /// <summary>
        /// No default is set, so Devices stays null until a sender assigns it.
        /// </summary>
        private DeviceDTO[] devices;
        [ProtoMember(2)]
        public DeviceDTO[] Devices
        {
            get => devices;
            set => devices = value;
        }
    }
}
