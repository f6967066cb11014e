/*
 * Protobuf message carrying the list of networks to scan, as strings.
 */
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages {
  [Serializable]
  [ProtoContract]
  public class NetworksToScan {
    [ProtoMember(1)]
    public string[] Networks { get; set; }
  }
}
