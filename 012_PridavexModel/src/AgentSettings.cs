
namespace Pridavex.Model
{
    /// <summary>
    /// Settings row for one agent, keyed by AgentId. Every property is virtual so NHibernate can
    /// build lazy proxies for this class.
    /// </summary>
    public class AgentSettings
    {
        private string _AgentId;
        private Agent _Agent;
        private int _Version;
        private string _TempDir;
        private int _TimezoneOffset;
        private int _ExchangeMailboxCount;
        private bool _ExchangeInstalled;
        private int _Suspended;
        private bool _ShowTooltip;
        private string _TooltipNotes;

        public virtual int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public virtual string TempDir
        {
            get { return _TempDir; }
            set { _TempDir = value; }
        }

        /// <summary>
        /// Agent ID.
        /// </summary>
        public virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        /// <summary>
        /// Agent associated with this settings object.
        /// </summary>
        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        /// <summary>
        /// Timezone offset of the agent.
        /// </summary>
        public virtual int TimezoneOffset
        {
            get { return _TimezoneOffset; }
            set { _TimezoneOffset = value; }
        }

        /// <summary>
        /// Number of Exchange user mailboxes.
        /// </summary>
        public virtual int ExchangeMailboxCount
        {
            get { return _ExchangeMailboxCount; }
            set { _ExchangeMailboxCount = value; }
        }

        /// <summary>
        /// True if Exchange is installed on this machine.
        /// </summary>
        public virtual bool ExchangeInstalled
        {
            get { return _ExchangeInstalled; }
            set { _ExchangeInstalled = value; }
        }

        /// <summary>
        /// Suspended state.
        /// </summary>
        public virtual int Suspended
        {
            get { return _Suspended; }
            set { _Suspended = value; }
        }

        /// <summary>
        /// Whether the tooltip notes are shown.
        /// </summary>
        public virtual bool ShowTooltip
        {
            get { return _ShowTooltip; }
            set { _ShowTooltip = value; }
        }

        /// <summary>
        /// Tooltip notes.
        /// </summary>
        public virtual string TooltipNotes
        {
            get { return _TooltipNotes; }
            set { _TooltipNotes = value; }
        }
    }

    /// <summary>
    /// Server status for a particular machine.
    /// </summary>
    public class AgentStats
    {
        private string _AgentId;
        private string _ServerIp;

        private Agent _Agent;
        private System.DateTime _QuickCheckin;
        private ConnectionStateType _ConnectionState;
        private System.DateTime _FailedCheckin;
        private string _CurrentLogin;
        private bool _idle;
        private System.DateTime _idleTime;
        private System.DateTime _offlineTime;
        private System.DateTime _Current_Timestamp;
        private System.DateTime _Checkin1;

        /// <summary>
        /// Associated agent.
        /// </summary>
        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }
        /// <summary>
        /// Time of last quick checkin.
        /// </summary>
        protected virtual System.DateTime QuickCheckin
        {
            get { return _QuickCheckin; }
            set { _QuickCheckin = value; }
        }

        protected virtual System.DateTime FailedCheckin
        {
            get { return _FailedCheckin; }
            set { _FailedCheckin = value; }
        }

        /// <summary>
        /// Time of last register (initial) checkin.
        /// </summary>
        protected virtual System.DateTime Checkin1
        {
            get { return _Checkin1; }
            set { _Checkin1 = value; }
        }

        /// <summary>
        /// Agent GUID
        /// </summary>
        public virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        /// <summary>
        /// IP Address of the agent last registered with the
        /// server.
        /// </summary>
        public virtual string ServerIp
        {
            get { return _ServerIp; }
            set { _ServerIp = value; }
        }

        /// <summary>
        /// Our connection state.
        /// </summary>
        public virtual ConnectionStateType ConnectionState
        {
            // A stored Connected state is refined when read. An idle flag wins and gives Idle.
            // Otherwise a real user login gives LoggedIn, and an empty or "SYSTEM" login stays
            // Connected. Any other stored state is returned unchanged. On the Connected path,
            // Agent and Agent.SystemInfo must not be null.
            get
            {
                if (_ConnectionState == ConnectionStateType.Connected)
                {
                    if (_idle)
                        return ConnectionStateType.Idle;

                    if (string.IsNullOrEmpty(this.Agent.SystemInfo.LoginName) || this.Agent.SystemInfo.LoginName == "SYSTEM")
                        return ConnectionStateType.Connected;
                    else
                        return ConnectionStateType.LoggedIn;
                }

                return _ConnectionState;
            }
            set
            {
                // The raw state is stored as given. Idle and LoggedIn are only ever derived by the
                // getter, so writing them back has no special meaning.
                _ConnectionState = value;
            }
        }

        /// <summary>
        /// True if the machine is idle.
        /// </summary>
        protected virtual bool IsIdle
        {
            get { return _idle; }
            set { _idle = value; }
        }

        /// <summary>
        /// If the agent is idle, this is the time the agent last was known
        /// to be idle.
        /// </summary>
        protected virtual System.DateTime IdleTime
        {
            get { return _idleTime; }
            set { _idleTime = value; }
        }

        protected virtual System.DateTime OfflineTime
        {
            get { return _offlineTime; }
            set { _offlineTime = value; }
        }

        /// <summary>
        /// When an agent is last active.
        /// </summary>
        public virtual System.DateTime LastActiveTime
        {
            // This goes through the derived ConnectionState, so an agent counts as idle only while
            // its stored state is Connected. In that case the idle timestamp is returned; in every
            // other case the offline timestamp is.
            get {
                if (ConnectionState == ConnectionStateType.Idle)
                    return _idleTime;
                else
                    return _offlineTime; 
            }
        }

        protected virtual System.DateTime Current_Timestamp
        {
            get { return _Current_Timestamp; }
            set { _Current_Timestamp = value; }
        }
        public virtual string CurrentLogin
        {
            get 
            {
                // Agent is checked before ConnectionState because the getter dereferences Agent
                // when the state is Connected. An empty string, never null, means no interactive
                // user. The "SYSTEM" account also counts as no user.
                if (this.Agent == null || ConnectionState == ConnectionStateType.Disconnected || ConnectionState == ConnectionStateType.Unknown || string.IsNullOrEmpty(this.Agent.SystemInfo.LoginName) || this.Agent.SystemInfo.LoginName == "SYSTEM")
                {
                    return "";
                }
                else
                {
                    return this.Agent.SystemInfo.LoginName;
                }
            }
        }
    }
}
