using System;
using Rhino.ServiceBus.Sagas;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages {
  /// <summary>
  /// Sent from the Agent (DevicePatrol) back to the Collector when the install was completed successfully. Not guaranteed.
  /// </summary>
  [ProtoContract]
  public class AgentInstallSucceeded : ICollectorMessage, ISagaMessage {
    [ProtoMember(1)]
    public decimal AgentId { get; set; }
    [ProtoMember(2)]
    public Guid CorrelationId { get; set; }

    [ProtoMember(3)]
    public Guid TargetGuid { get; set; }
  }
}
