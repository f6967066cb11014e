/*
 * Startup announcement sent from the Collector to the UI, serialized with protobuf or .NET
 * serialization and marked to expire after one hour.
 */
using System;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.Message;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    /// <summary>
    /// Sent from Collector to UI on startup
    /// </summary>
    [Serializable]
    [ProtoContract]
    [ExpireAfter(Hours = 1)]
    public class CollectorStarted : ICollectorMessage
    {
        [ProtoMember(1)]
        public decimal AgentId { get; set; }
        /// <summary>
        /// Version of the Collector that just started.
        /// </summary>
        [ProtoMember(2)]
        public AppVersion Version { get; set; }
    }
}
