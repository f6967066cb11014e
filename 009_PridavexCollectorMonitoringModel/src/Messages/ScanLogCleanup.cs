/*
 * Message naming a scan-log type and an age in days, serialized by protobuf-net.
 */
using System;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
	[ProtoContract]
	[Serializable]
	public class ScanLogCleanup
	{
		[ProtoMember(1)]
		public string Type { get; set; }

		[ProtoMember(2)]
		public int AgeDays { get; set; }
	}
}
