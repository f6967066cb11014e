/*
 * Holds one agent's identity (Name, FullName, GroupName, Id), its parent AgentGroup, and the
 * records attached to it: stats, reboot and system info, jobs, script statuses, installed
 * applications, tray menu items and settings. Stats, RebootStats, SystemInfo and
 * SystemTrayMenuItems are created empty on first read, so their getters never return null unless
 * null is assigned. When RebootStats or SystemInfo is created this way, it also gets a
 * back-reference to this agent. ConnectionState, CurrentLogin and TimezoneOffset are read through
 * Stats, so reading any of them also creates an empty stats object if none exists.
 */
using System.Collections;
using System.Collections.Generic;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Core
{
    /// <summary>
    /// Agent's identifty and stats information.
    /// </summary>
    public class Agent
    {
        private string _Name;
        private AgentGroup _ParentGroup;

        /// <summary>
        /// The agents computer Name.
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _FullName;
        public virtual string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        private AgentStats _Stats;
        /// <summary>
        /// Lazily created on first read. Unlike RebootStats and SystemInfo, the new AgentStats gets
        /// no back-reference, so its Agent stays null until it is set elsewhere.
        /// </summary>
        public virtual AgentStats Stats
        {
            get
            {
                if (_Stats == null)
                {
                    _Stats = new AgentStats();
                }
                return _Stats;
            }
            set { _Stats = value; }
        }

        /// <summary>
        /// These read-only views pass through to Stats. With freshly created stats they return the
        /// type defaults: the zero enum value, a null login and a zero offset.
        /// </summary>
        public virtual ConnectionStateType ConnectionState
        {
            get { return Stats.ConnectionState; }
        }

        public virtual string CurrentLogin
        {
            get { return Stats.CurrentLogin; }
        }

        public virtual int TimezoneOffset
        {
            get { return Stats.TimezoneOffset; }
        }

        /// <summary>
        /// The agent's unique GUID
        /// </summary>
        private string _Id;

        public virtual string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _GroupName;

        /// <summary>
        /// The concatenation of the group and agent names. Can be auto-generated.
        /// </summary>
        public virtual string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

        /// <summary>
        /// The agent's parent group.
        /// </summary>
        public virtual AgentGroup ParentGroup
        {
            get { return _ParentGroup; }
            set { _ParentGroup = value; }
        }

        IDictionary<int, Job> _Jobs = new Dictionary<int, Job>();

        public virtual IDictionary<int, Job> Jobs
        {
            get { return _Jobs; }
            set { _Jobs = value; }
        }

        IDictionary<int, ScriptStatus> _ScriptStatus = new Dictionary<int, ScriptStatus>();

        public virtual IDictionary<int, ScriptStatus> ScriptStatus
        {
            get { return _ScriptStatus; }
            set { _ScriptStatus = value; }
        }

        private RebootStats _RebootStats;
        public virtual RebootStats RebootStats
        {
            get
            {
                if (_RebootStats == null)
                {
                    _RebootStats = new RebootStats { Agent = this };
                }
                return _RebootStats;
            }
            set { _RebootStats = value; }
        }

        private SystemInfo _SystemInfo;

        public virtual SystemInfo SystemInfo
        {
            get
            {
                if (_SystemInfo == null)
                {
                    _SystemInfo = new SystemInfo { Agent = this };
                }
                return _SystemInfo;
            }
            set { _SystemInfo = value; }
        }

        /// <summary>
        /// This is a hashed set, so two Application entries with the same AgentId and
        /// ExecutableName count as one, and adding the second has no effect.
        /// </summary>
        ISet<Application> _Applications = new HashedSet<Application>();

        public virtual ISet<Application> Applications
        {
            get { return _Applications; }
            set { _Applications = value; }
        }

        private IList<SystemTrayMenuItem> _SystemTrayMenuItems;

        /// <summary>
        /// The order of this list defines each item's SystemTrayMenuItem.Index, which is the item's
        /// 1-based position here.
        /// </summary>
        public virtual IList<SystemTrayMenuItem> SystemTrayMenuItems
        {
            get
            {
                if (_SystemTrayMenuItems == null)
                {
                    _SystemTrayMenuItems = new List<SystemTrayMenuItem> ();
                }
                return _SystemTrayMenuItems;
            }
            set { _SystemTrayMenuItems = value; }
        }

        private AgentSettings _Settings;

        /// <summary>
        /// Not lazily created, so it is null until assigned.
        /// </summary>
        public virtual AgentSettings Settings
        {
            get { return _Settings; }
            set { _Settings = value; }
        }

        /// <summary>
        /// Uses FullName only, which is a plain stored field here; if it was never set, the result
        /// is Agent ''.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Agent '{0}'",FullName);
        }
    }
}
