/*
 * Request to install an agent on a Linux target, with the same fields and tags as
 * AgentInstallStart but a three-hour ExpireAfter instead of one second.
 */
using ProtoBuf;
using System;
using Rhino.ServiceBus.Sagas;
using Pridavex.VSA2.Commons.Message;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
	[ExpireAfter(Hours = 3)]
	[Serializable]
	[ProtoContract]
	public class InstallLinuxAgentRequest : ICollectorMessage, ISagaMessage
	{
		[ProtoMember(1)]
		public decimal AgentId { get; set; }
		[ProtoMember(2)]
		public Guid CorrelationId { get; set; }
		[ProtoMember(3)]
		public Guid TargetId { get; set; }
		[ProtoMember(4)]
		public string Username { get; set; }
		[ProtoMember(5)]
		public string Password { get; set; }
		[ProtoMember(6)]
		public string TargetName { get; set; }
	}
}
