using System;

namespace Pridavex.VSA2.Commons.Message
{
    /// <summary>
    /// A script's completion as reported by the agent; subclasses are the messages the sagas waiting on a script consume.
    /// </summary>
    [Serializable]
    public class SagaScriptCompleted
    {
        public Guid CorrelationId { get; set; }
        public decimal AgentId { get; set; }
        public string AgentName { get; set; }
        public int ScriptId { get; set; }
        public bool Succeeded { get; set; }
        public ScriptExitPhase EndedIn { get; set; }
        public int FailureStep { get; set; }
        public string Summary { get; set; }
    }
}
