using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages {
  /// <summary>
  /// Device profiles have changed via UI. 
  /// Broadcasted via UpdateDeviceProfileConsumer for interested gateways.
  /// </summary>
  [Serializable]
  [ProtoContract]
  public class UpdateDeviceProfiles {
    [ProtoMember(1)]
    public Guid DeviceId { get; set; }
    [ProtoMember(2)]
    public Guid[] ProfileIds { get; set; }
  }
}
