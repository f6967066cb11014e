/*
 * Pairs an agent with an antivirus alarm set assignment and a parent flag, giving the monitor set
 * grid one row item per agent.
 */
using Pridavex.Model.Monitor;

namespace Pridavex.Model.Antivirus.Alarm
{
    /// <summary>
    /// Used as a data source for the associate gridview
    /// </summary>
    public class AVAgentAlarmSetAssignmentItem : IMonitorSetGridItem
    {
        private Agent _Agent;
        private IMonitorSetAssignment _SetAssignment;
        private bool _Parent;

        public Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        /// <summary>
        /// AgentId and Id both return the wrapped agent's Id, so Agent must be set before either
        /// one is read.
        /// </summary>
        public string AgentId
        {
            get { return _Agent.Id; }
        }

        public string Id
        {
            get { return _Agent.Id; }
        }
 
        public Pridavex.Model.Monitor.IMonitorSetAssignment SetAssignment
        {
            get { return _SetAssignment; }
            set { _SetAssignment = value; }
        }

        public bool Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        /// <summary>
        /// Takes the concrete AVAlarmSetAssignment but stores it through the property typed as
        /// IMonitorSetAssignment.
        /// </summary>
        public AVAgentAlarmSetAssignmentItem(Agent agent, AVAlarmSetAssignment setAssign, bool parent)
        {
            this.Agent = agent;
            this.SetAssignment = setAssign;
            this.Parent = parent;
        }
    }
}
