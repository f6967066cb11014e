/*
 * Protobuf message reporting how far an agent's discovery work has got. It gives the kind of
 * event, the agent, an IP address, counts of items done and in total, and a target summary. The
 * fraction done is computed from the two counts and is not sent.
 */
using System;
using ProtoBuf;
using Pridavex.VSA2.Commons.Message;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    [Serializable]
    [ExpireAfter(Minutes = 5)]
    [ProtoContract]
    public class DiscoveryProgress : ICollectorMessage
    {
        public override string ToString()
        {
            return string.Format("ProgressType: {0}, AgentId: {1}, IpAddress: {2}, CurrentCount: {3}, TotalCount: {4}, TargetSummary: {5}",
                ProgressType, AgentId, IpAddress, CurrentCount, TotalCount, TargetSummary);
        }

        public enum EventIs
        {
            PingSweep = 0,
            EndpointScan = 1,
            ScanSweep = 2,
            SNMPWalk = 3,
            Complete = 4,
            EngineStarted = 5,
            /// <summary>
            /// These aliases share numeric values with the names above, so both forms travel as the
            /// same number, and ToString of such a value may print either name.
            /// </summary>
            PingScan = PingSweep, OsScan = EndpointScan, PortScan = ScanSweep, SnmpScan = SNMPWalk, ScanComplete = Complete
        }

        [ProtoMember(1)]
        public EventIs ProgressType { get; set; }
        [ProtoMember(2)]
        public decimal AgentId { get; set; }
        [ProtoMember(3)]
        public string IpAddress { get; set; }
        [ProtoMember(4)]
        public int CurrentCount { get; set; }
        [ProtoMember(5)]
        public int TotalCount { get; set; }
        [ProtoMember(6)]
        public string TargetSummary { get; set; }

        /// <summary>
        /// This property has no ProtoMember, so it isn't serialized and is recomputed from the two
        /// counts after decoding.
        /// </summary>
        public decimal PercentComplete
        {
            get
            {
                // Returns a fraction, not a percent: 3 of 12 gives 0.25. A TotalCount of zero
                // yields 0 instead of dividing by zero.
                return TotalCount == 0 ? 0 : (decimal)CurrentCount / (decimal)TotalCount;
            }
        }
    }
}
