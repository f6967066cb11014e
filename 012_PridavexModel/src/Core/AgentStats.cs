using System;

namespace Pridavex.Model.Core
{
    /// <summary>
    /// These stats represent the basic stats in the agent table, joinable to agent guid.
    /// </summary>
    public class AgentStats
    {
        /// <summary>
        /// Keyed by the same agent GUID as Agent.Id; the Agent reference and AgentId are set
        /// independently.
        /// </summary>
        private string _AgentId;
        private string _ServerIp;
        private Agent _Agent;
        private DateTime _QuickCheckin;

        /// <summary>
        /// The check-in times and timestamp are protected, so only the mapping layer and subclasses
        /// can read or write them.
        /// </summary>
        protected virtual DateTime QuickCheckin
        {
            get { return _QuickCheckin; }
            set { _QuickCheckin = value; }
        }

        private ConnectionStateType _ConnectionState;
        private DateTime _FailedCheckin;

        protected virtual DateTime FailedCheckin
        {
            get { return _FailedCheckin; }
            set { _FailedCheckin = value; }
        }

        private string _CurrentLogin;
        private int _TimezoneOffset;
        private DateTime _Current_Timestamp;

        /// <summary>
        /// The parent agent of these stats.
        /// </summary>
        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        /// <summary>
        /// The agent's unique GUID
        /// </summary>
        public virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        /// <summary>
        /// The IP address used by the server to check into the VSA.
        /// </summary>
        public virtual string ServerIp
        {
            get { return _ServerIp; }
            set { _ServerIp = value; }
        }

        public virtual ConnectionStateType ConnectionState
        {
            get { return _ConnectionState; }
            set { _ConnectionState = value; }
        }

        protected virtual DateTime Current_Timestamp
        {
            get { return _Current_Timestamp; }
            set { _Current_Timestamp = value; }
        }

        public virtual string CurrentLogin
        {
            get { return _CurrentLogin; }
            set { _CurrentLogin = value; }
        }

        /// <summary>
        /// Copied by Agent.TimezoneOffset; the unit is not fixed by this class.
        /// </summary>
        public virtual int TimezoneOffset
        {
            get { return _TimezoneOffset; }
            set { _TimezoneOffset = value; }
        }
    }
}
