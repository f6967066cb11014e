using System;

namespace Pridavex.VSA2.Model.Messages
{
    [Serializable]
    public class FullAgentRosterUpdate
    {
        public string[] ConnectedAgents { get; set; }
    }
}
