/*
 * Protobuf message reporting that a graph fetch failed, giving the request's correlation id and a
 * reason.
 */
using Pridavex.VSA2.Commons.Message;
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ExpireAfter(Minutes = 7)]
    [ProtoContract]
    public class GraphFetchFailed : ICollectorMessage
    {
        [ProtoMember(1)]
        public Guid CorrelationId { get; set; }
        [ProtoMember(2)]
        public string Reason { get; set; }
        /// <summary>
        /// AgentId has no ProtoMember, so protobuf drops it and a receiver sees 0.
        /// </summary>
        public decimal AgentId
        {
            get;
            set;
        }
    }
}
