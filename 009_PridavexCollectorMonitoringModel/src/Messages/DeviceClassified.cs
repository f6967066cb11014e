/*
 * Protobuf and binary-serializable message pairing a device's GUID with a classification string;
 * the ProtoMember tags fix the wire layout.
 */
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [ProtoContract]
    [Serializable]
    public class DeviceClassified
    {
        private Guid deviceId;
        /// <summary>
        /// Existing serialized messages depend on tags 1 and 2, so renumbering them breaks
        /// compatibility.
        /// </summary>
        [ProtoMember(1)]
        public Guid DeviceID
        {
            get => deviceId;
            set => deviceId = value;
        }

        private string classification;
        [ProtoMember(2)]
        public string Classification
        {
            get => classification;
            set => classification = value;
        }

    }
}
