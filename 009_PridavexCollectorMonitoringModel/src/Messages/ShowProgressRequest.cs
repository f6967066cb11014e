/*
 * Empty protobuf message, whose arrival alone asks for progress.
 */
using System;
using Pridavex.VSA2.Commons.Message;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages {
  [Serializable]
  [ProtoContract]
  public class ShowProgressRequest {
  }
}
