/*
 * Saga message signalling that an install script completed for a target, carrying a file path and
 * the saga's CorrelationId.
 */
using System;
using ProtoBuf;
using Rhino.ServiceBus.Sagas;

namespace Pridavex.Collector.Monitoring.Model.Messages
{
	[ProtoContract]
	public class AgentInstallScriptCompleted : ISagaMessage
	{
		[ProtoMember(1)]
		public Guid CorrelationId { get; set; }

        [ProtoMember(2)]
        public Guid TargetId { get; set; }

	    [ProtoMember(3)]
	    public string FilePath { get; set; }
	}
}
