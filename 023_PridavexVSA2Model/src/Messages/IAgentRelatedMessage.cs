/*
 * Declares the agent id carried by messages and three script phases.
 */
using Rhino.ServiceBus.Sagas;

namespace Pridavex.VSA2.Model.Messages {
    public interface IAgentRelatedMessage {
        decimal AgentId { get; set; }
    }

    public enum ScriptPhase {
        If, Then, Else
    }
}
