using System;
using Pridavex.VSA2.Commons.Message;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages {
  /// <summary>
  /// As part of a PingSweep, provides a batch of hosts found to be UpDown
  /// </summary>
  [ProtoContract]
  [ExpireAfter(Hours = 3)]
  public class PingSweepResults : ICollectorMessage {
    [ProtoMember(1)]
    public decimal AgentId { get; set; }
    [ProtoMember(2)]
    public DateTime PingEnded { get; set; }
    [ProtoMember(3)]
    public PingDeviceInfo[] DeviceUpdates { get; set; }
  }
}
