/*
 * Protobuf-net contract holding a device's MAC address, name and IP address as strings, marked
 * with a three-hour ExpireAfter.
 */
using Pridavex.VSA2.Commons.Message;
using ProtoBuf;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
	[ProtoContract]
	[ExpireAfter(Hours=3)]
	public class PingDeviceInfo
	{
		[ProtoMember(1)]
		public string MacAddress { get; set; }

		[ProtoMember(2)]
		public string Name { get; set; }

		[ProtoMember(3)]
		public string IpAddress { get; set; }
	}
}
