using System;

using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages {
  /// <summary>
  /// Ask the devicePatrol to assign the specific community on the selected device
  /// </summary>
  [Serializable]
  [ProtoContract]
  public class DeviceSnmpCommunity {
    [ProtoMember(1)]
    public Guid DeviceID { get; set; }

    [ProtoMember(2)]
    public string Community { get; set; }
  }
}
