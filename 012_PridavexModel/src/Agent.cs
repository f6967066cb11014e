/*
 * Holds the persisted state of one managed machine: its names and id, its place in an AgentGroup,
 * and child objects for stats, features, antivirus, system info, reboot stats, applications, patch
 * settings and tray menu items. Jobs and script statuses sit in two dictionaries keyed by script
 * id, so an agent holds at most one job per script: ScheduleScript overwrites an entry and
 * CancelJob removes one by that key. ConnectionState and CurrentLogin read through Stats, and
 * TimezoneOffset reads through Settings. Several children are created on first read, and
 * Antivirus, SystemInfo and RebootStats are pointed back at this agent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Iesi.Collections.Generic;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Patch;

namespace Pridavex.Model
{
    public class Agent
    {
        private string _Name;
        private AgentGroup _ParentGroup;
        private string _FullName;
        private string _GroupName;
        private string _Id;
        private string _DisplayName;

        private decimal _MachGroupGuid;

        public virtual decimal MachGroupGuid
        {
            get { return _MachGroupGuid; }
            set { _MachGroupGuid = value; }
        }

        /// <summary>
        /// Machine name
        /// </summary>
        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Agent account display name
        /// </summary>
        public virtual string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        /// <summary>
        /// Group name without the containing suborg
        /// </summary>
        public virtual string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        /// <summary>
        /// Starts as an empty dictionary, so FindFirstJob, ScheduleScript and CancelJob work on a
        /// new agent; the Jobs setter can swap in another dictionary instance.
        /// </summary>
        private IDictionary<int, Job> _Jobs = new Dictionary<int, Job>();
        private IDictionary<int, ScriptStatus> _ScriptStatus = new Dictionary<int, ScriptStatus>();
        private AgentStats _Stats;
        private IList<AgentFeature> _Features;
        /// <summary>
        /// A set, so adding an Application that equals one already present leaves a single entry.
        /// </summary>
        private Iesi.Collections.Generic.ISet<Application> _Applications = new HashedSet<Application>();
        /// <summary>
        /// This initial AVFeature is not linked back to the agent; only the Antivirus setter
        /// assigns its Agent.
        /// </summary>
        private Antivirus.AVFeature _Antivirus = new AVFeature();
        private IList<Application> _SecurityApplications = new List<Application>();
        private SystemInfo _SystemInfo;
        private PatchFeature _Patch;
        private IList<SystemTrayMenuItem> _SystemTrayMenuItems;

        public virtual AgentStats Stats
        {
            get 
            {
                // Created on first read, so ConnectionState and CurrentLogin always have a Stats
                // object to read from.
                if (_Stats == null)
                {
                    _Stats = new AgentStats();
                }
                return _Stats;
            }
            set { _Stats = value; }
        }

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
            // Settings has no default instance, unlike Stats; this value comes from whatever
            // AgentSettings was assigned.
            get { return Settings.TimezoneOffset;  }
        }

        public virtual string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        #region agent hierarchy 

        public virtual string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

        /// <summary>
        /// Setting this does not add the agent to the group's Agents set; the two sides are
        /// assigned separately.
        /// </summary>
        public virtual AgentGroup ParentGroup
        {
            get { return _ParentGroup; }
            set { _ParentGroup = value; }
        }

        #endregion

        #region obselete fields

        /// <summary>
        /// Part of KFA currently. Obselete and should always be empty.
        /// </summary>
        public virtual string Password
        {
            get { return ""; }
            set { }
        }

        #endregion

        #region (Method) FindFirstJob

        /// <summary>
        /// Returns the job for the first key, in argument order, that has one: with jobs stored
        /// under 3 and 5, keys (5, 3) return the job for 5. Returns null when no key matches or
        /// none is passed.
        /// </summary>
        public virtual Job FindFirstJob(params int[] keys)
        {
            foreach (int key in keys)
            {
                if (Jobs.ContainsKey(key))
                    return Jobs[key];
            }

            return null;
        }

        #endregion

        #region (Method) FindFirstJob
        
        /// <summary>
        /// Each enum member is turned into its underlying integer with Convert.ToInt32, so the enum
        /// values are matched as script ids by the int overload.
        /// </summary>
        public virtual Job FindFirstJob(params Enum[] keys)
        {
            List<int> jobScriptIdList = new List<int>();
            foreach (Enum jobScriptIdEnum in keys)
            {
                jobScriptIdList.Add(Convert.ToInt32(jobScriptIdEnum));
            }
            return FindFirstJob(jobScriptIdList.ToArray());
        }

        #endregion

        #region (Hibernate Property) Jobs
        
        /// <summary>
        /// Dictionary indexed by script ids => jobs. 
        /// </summary>
        public virtual IDictionary<int, Job> Jobs 
        {
            get { return this._Jobs; }
            set { this._Jobs = value; }
        }

        #endregion

        #region (Method) ScheduleScript
        
        public virtual void ScheduleScript(Script script)
        {
            // The job returned by the two-argument overload is discarded here.
            ScheduleScript(script, JobSchedule.Immediate);
        }

        /// <summary>
        /// Upsert model Create/Update operation (1 script per agent)
        /// </summary>
        /// <returns>The job that was just scheduled</returns>
        public virtual Job ScheduleScript(Script script, JobSchedule schedule)
        {
            // The Job constructor records the current user's name as author and stores the
            // staggered form of the schedule.
            Job j = new Job(this, script, schedule);
            // Indexer assignment replaces any job already stored for the same script id instead of
            // throwing, which gives the one-job-per-script upsert.
            _Jobs[j.Script.Id] = j;
            return j;
        }

        #endregion

        #region (Method) CancelJob

        public virtual void CancelJob(Job j)
        {
            // A null job is ignored, so callers can pass the result of FindFirstJob directly.
            if (j != null)
            {
                CancelJob(j.Script.Id);
            }
        }

        public virtual void CancelJob(int scriptId)
        {
            // Ids with no job are ignored, so cancelling the same script twice has no further
            // effect.
            if (_Jobs.ContainsKey(scriptId))
            {
                Jobs.Remove(scriptId);
            }
        }

        public virtual void CancelJob(Enum scriptId)
        {
            // Uses the same enum-to-int conversion as the enum FindFirstJob overload.
            CancelJob(Convert.ToInt32(scriptId));
        }
        #endregion

        #region (Hibernate Property) ScriptStatus
        
                /// <summary>
        /// (Readonly for consumers)
        /// 
        /// Dictionary indexed by script ids => status
        /// 
        /// (*). We could have 1 dictionary here, but it's too confusing, so 
        ///     will be 2 here - one for Jobs, one for Status.
        ///     
        /// (*). The dictionary might contain nulls at some entries - because
        ///     this is the current snapshot of the agent which might not yet 
        ///     have all been sent the next tier scripts. Logically, if null 
        ///     exists, it'll have to be either in the middle or end of the 
        ///     dictionary. In theory it shouldn't be anywhere in the middle of 
        ///     the dictionary... but being a little more cognizant that this 
        ///     might occur, will avoid the need to add a DB constraint for it 
        ///     in Jobs table.
        /// </summary>
        public virtual IDictionary<int, ScriptStatus> ScriptStatus
        {
            get { return this._ScriptStatus; }
            set { this._ScriptStatus = value; }
        }

        #endregion

        #region (Hibernate Property) Features

        public virtual IList<AgentFeature> Features
        {
            get 
            {
                // Created on first read so callers can add features without checking for null.
                if (_Features == null)
                {
                    _Features = new List<AgentFeature>();
                }
                return _Features; 
            }
            set { _Features = value; }
        }

        #endregion

        #region (Hibernate Property) Antivirus

        public virtual AVFeature Antivirus
        {
            get { return _Antivirus; }
            set 
            { 
                // Assigning null clears the feature; any other value has its Agent set to this
                // agent so the back reference stays consistent.
                _Antivirus = value;
                if (value != null)
                {
                    _Antivirus.Agent = this;
                }
            }
        }

        #endregion

        #region (Hibernate Property) SystemInfo

        public virtual SystemInfo SystemInfo
        {
            get 
            {
                // The default SystemInfo is linked back to this agent; an instance passed to the
                // setter is stored as is.
                if (_SystemInfo == null)
                {
                    _SystemInfo = new SystemInfo();
                    _SystemInfo.Agent = this;
                }
                return _SystemInfo; 
            }
            set { _SystemInfo = value; }
        }

        #endregion

        #region (Hibernate Property) RebootStats

        private Core.RebootStats _RebootStats;

        public virtual Core.RebootStats RebootStats
        {
            get
            {
                if (_RebootStats == null)
                {
                    // Same pattern as SystemInfo: the lazily created RebootStats gets Agent set to
                    // this agent.
                    _RebootStats = new Core.RebootStats { Agent = this };
                }
                return _RebootStats;
            }
            set { _RebootStats = value; }
        }

        #endregion

        #region (Hibernate Property) Applications

        public virtual Iesi.Collections.Generic.ISet<Application> Applications
        {
            get { return _Applications; }
            set { _Applications = value; }
        }

        #endregion

        #region (Hibernate Property) Patch

        /// <summary>
        /// No default instance, so this stays null until assigned.
        /// </summary>
        public virtual PatchFeature Patch
        {
            get { return _Patch; }
            set { _Patch = value; }
        }

        #endregion

        #region (Hibernate Property) SystemTrayMenuItems

        public virtual IList<SystemTrayMenuItem> SystemTrayMenuItems
        {
            get
            {
                // Created on first read; SystemTrayMenuItem.Index relies on this list to compute
                // an item's position.
                if (_SystemTrayMenuItems == null)
                {
                    _SystemTrayMenuItems = new List<SystemTrayMenuItem>();
                }
                return _SystemTrayMenuItems; 
            }
            set { _SystemTrayMenuItems = value; }
        }

        #endregion

        #region (Hibernate Property) SecurityApplications

        /// <summary>
        /// Kept apart from Applications: this one is a list, so duplicates are kept and order is
        /// preserved.
        /// </summary>
        public virtual IList<Application> SecurityApplications
        {
            get { return _SecurityApplications; }
            set { _SecurityApplications = value; }
        }

        #endregion

        #region (Hibernate Property) Settings

        private AgentSettings _Settings;

        public virtual AgentSettings Settings
        {
            get { return _Settings; }
            set { _Settings = value; }
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            // A null FullName prints as Agent ''.
            return string.Format("Agent '{0}'", FullName);
        }

        #endregion

        #region (Hibernate Property) PartitionId

        private decimal _PartitionId;

        /// <summary>
        /// The alarm rules turn this value into a string and pass it as the partition id of their
        /// alert calls.
        /// </summary>
        public virtual decimal PartitionId
        {
            get { return _PartitionId; }
            set { _PartitionId = value; }
        }

        #endregion


    }
}
