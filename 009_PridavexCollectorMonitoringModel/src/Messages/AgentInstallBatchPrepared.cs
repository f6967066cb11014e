using System;
using Rhino.ServiceBus.Sagas;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
    /// <summary>
    /// The Collector is ready to instruct the Agent (DevicePatrol) how to install the VSA Agent.
    /// </summary>
    [ProtoContract]
    public class AgentInstallBatchPrepared : ISagaMessage, ICollectorMessage
    {
        [ProtoMember(1)]
        public Guid CorrelationId { get; set; }

        [ProtoMember(2)]
        public decimal AgentId { get; set; }
    }
}
