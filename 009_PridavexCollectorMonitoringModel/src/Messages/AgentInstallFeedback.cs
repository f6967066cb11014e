/*
 * Protobuf message pairing an agent id with a correlation id, marked to expire after one hour.
 */
using System;
using Pridavex.VSA2.Commons.Message;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ExpireAfter(Hours = 1)]
    [ProtoContract]
    public class AgentInstallFeedback
    {
        [ProtoMember(1)]
        public decimal AgentId { get; set; }
        [ProtoMember(2)]
        public Guid CorrelationId { get; set; }
    }
}
