/*
 * Protobuf-net message reporting a failed agent install, with a short result and error text;
 * CorrelationId routes it to the matching saga.
 */
using ProtoBuf;
using Rhino.ServiceBus.Sagas;
using System;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
	[ProtoContract]
	public class AgentInstallFailed : ICollectorMessage, ISagaMessage
	{
		[ProtoMember(1)]
		public decimal AgentId { get; set; }
		[ProtoMember(2)]
		public Guid CorrelationId { get; set; }

		[ProtoMember(3)]
		public System.Guid TargetGuid { get; set; }

		[ProtoMember(4)]
		public string ShortResult { get; set; }

		[ProtoMember(5)]
		public string ErrorMessage { get; set; }
	}
}
