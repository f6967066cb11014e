/*
 * Protobuf message naming one target as a string, with no agent id or expiry attribute.
 */
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ProtoContract]
    public class ForceDeepScanRequest
    {
        [ProtoMember(1)]
        public string Target { get; set; }
    }
}
