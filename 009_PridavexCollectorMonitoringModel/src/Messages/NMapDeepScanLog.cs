/*
 * Record sent once an NMap deep scan completes, carrying the scan's start and end times, the
 * profile it ran for, and counts of devices scanned and missing.
 */
using System;
using Pridavex.VSA2.Commons.Message;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages {
  /// <summary>
  /// NMap sends this after a deep scan has completed
  /// </summary>
  [ProtoContract]
  public class NMapDeepScanLog : ICollectorMessage {
    [ProtoMember(1)]
    public Guid EventId { get; set; }
    [ProtoMember(2)]
    public DateTime BegunAt { get; set; }
    [ProtoMember(3)]
    public DateTime EndedAt { get; set; }
    [ProtoMember(4)]
    public Guid ForProfile { get; set; }
    [ProtoMember(5)]
    public int DeviceScanCount { get; set; }
    [ProtoMember(6)]
    public int DevicesMissingCount { get; set; }
    /// <summary>
    /// Full scan output as one string, so the message grows with the scan file.
    /// </summary>
    [ProtoMember(7)]
    public string ScanFileContents { get; set; }
    [ProtoMember(8)]
    public decimal AgentId { get; set; }
  }
}
