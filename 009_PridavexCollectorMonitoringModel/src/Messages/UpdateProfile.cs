/*
 * Message carrying a profile's id, name, command line and run interval in minutes, serialized by
 * protobuf-net.
 */
using ProtoBuf;
using System;


namespace Pridavex.Collector.Monitoring.Model.Messages
{
	[Serializable]
	[ProtoContract]
	public class UpdateProfile
	{
		[ProtoMember(1)]
		public Guid ProfileId { get; set; }

		[ProtoMember(2)]
		public string Name { get; set; }

		[ProtoMember(3)]
		public Int32 MinuteInterval { get; set; }

		[ProtoMember(4)]
		public string CommandLine { get; set; }
	}
}
