using System;
using Rhino.ServiceBus.Sagas;

namespace Pridavex.VSA2.Model.Messages
{
    [Serializable]
    public class UpdateInstallStatus : IAgentRelatedMessage, ISagaMessage
    {
        public Guid CorrelationId { get; set; }
        public decimal AgentId { get; set; }
        public string Phase { get; set; }
    }
}
