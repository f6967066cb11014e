/*
 * Protobuf message returning a fetched graph as raw bytes, keyed by the correlation id of its
 * request.
 */
using Pridavex.VSA2.Commons.Message;
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ExpireAfter(Minutes = 7)]
    [ProtoContract]
    public class GraphResult : ICollectorMessage
    {
        [ProtoMember(1)]
        public Guid CorrelationId { get; set; }
        [ProtoMember(2)]
        public byte[] Graph { get; set; }

        public override string ToString()
        {
            // Requires Graph to be set, and logs its length instead of its content.
            return string.Format("GraphResult (CorrelationId={0}, Graph=[{1} bytes] )", CorrelationId, Graph.Length);
        }
        /// <summary>
        /// AgentId has no ProtoMember, so it isn't sent and arrives as 0.
        /// </summary>
        public decimal AgentId
        {
            get;
            set;
        }
    }
}
