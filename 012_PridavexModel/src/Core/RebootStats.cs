/*
 * Records when an agent rebooted, keeping both the agent's Id and a reference to the agent.
 * Agent.RebootStats sets the reference when it creates one, but this class does not keep the Id
 * and the reference in step.
 */
using System;

namespace Pridavex.Model.Core
{
    /// <summary>
    /// This one is self-explanatory.
    /// </summary>
    public class RebootStats
    {
        private Agent _Agent;
        private DateTime _RebootTime;

        public virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        private string _AgentId;

        public virtual DateTime RebootTime
        {
            get { return _RebootTime; }
            set { _RebootTime = value; }
        }
    }
}
