/*
 * Protobuf request for a graph with a verbose flag and an arguments string. GraphResult and
 * GraphFetchFailed carry a CorrelationId of the same type for matching replies.
 */
using Pridavex.VSA2.Commons.Message;
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ExpireAfter(Minutes = 3)]
    [ProtoContract]
    public class GraphFetchRequest
    {
        [ProtoMember(1)]
        public Guid CorrelationId { get; set; }
        [ProtoMember(2)]
        public bool Verbose { get; set; }
        [ProtoMember(3)]
        public string Arguments { get; set; }
    }
}
