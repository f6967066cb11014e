using System;

namespace Pridavex.VSA2.Model.Targets
{
    public class AgentInstallSummary
    {
        public static readonly AgentInstallSummary NullInstance = new AgentInstallSummary();

        public virtual Guid Id { get; set; }
    }
}
