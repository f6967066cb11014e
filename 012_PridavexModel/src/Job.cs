/*
 * Represents a script set to run on an agent, with its schedule, author, logging and proxy details
 * kept in virtual properties. The constructors fill in the agent, the script, the author and a
 * staggered copy of the given schedule. The Agent and Script setters also copy each object's Id
 * into the protected AgentId and ScriptId, and Equals and GetHashCode compare those instead of the
 * job's own Id. Schedule and Script are created on first read when unset, so NextExecutionTime,
 * CopySettingsFrom and ToString can read through them without a null check.
 */
using System;
using Pridavex.Model.Session;

namespace Pridavex.Model 
{
    public class Job 
    {
        public Job() 
        { 
        }

        /// <summary>
        /// Runs immediately with an empty author name.
        /// </summary>
        public Job(Agent agent, Script script) 
            : this(agent, script, JobSchedule.Immediate, "") { }

        /// <summary>
        /// Records the signed-in user from the session context as the author.
        /// </summary>
        public Job(Agent agent, Script script, JobSchedule schedule)
            : this(agent, script, schedule, VSAContext.User.Name)
        { 
        }

        /// <summary>
        /// Agent must not be null, because its setter reads the Id. A null schedule leaves Schedule
        /// unset, so the getter later supplies a default JobSchedule. Otherwise the job stores the
        /// next staggered schedule, not the instance passed in.
        /// </summary>
        private Job(Agent agent, Script script, JobSchedule schedule, string adminName)
            : this()
        {
            this.Agent = agent;
            this.Script = script;
            if (schedule != null)
            {
                Schedule = schedule.NextStaggeredSchedule();
            }
            JobAuthorUsername = adminName;
        }

        #region (Hibernate Property) Schedule
        private JobSchedule _Schedule;
        /// <summary>
        /// Never returns null, because a default schedule is created and kept on first read.
        /// </summary>
        public virtual JobSchedule Schedule 
        {
            get 
            {
                if (_Schedule == null)
                {
                    _Schedule = new JobSchedule();
                }
                return _Schedule; 
            }
            set { _Schedule = value; } 
        }

        #endregion

        #region (Hibernate Property) Id
        private int _Id;
        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        #endregion

        #region (Hibernate Property) Agent
        private Agent _Agent;
        public virtual Agent Agent
        {
            get { return _Agent; }
            // Keeps AgentId in step with the agent, which is what equality uses. Assigning null
            // throws when Id is read.
            set {
                _Agent = value;
                _AgentId = _Agent.Id; 
            }
        }
        #endregion

        #region (Hibernate Property) Script
        private Script _Script;
        public virtual Script Script
        {
            // Never returns null, because an unset script becomes an empty Script kept for later
            // reads.
            get {
                if (_Script == null)
                {
                    _Script = new Script();
                }
                return _Script; 
            }
            // Keeps ScriptId in step with the script for equality. Assigning null throws when Id
            // is read.
            set {
                _Script = value;
                _ScriptId = _Script.Id;
            }
        }
        #endregion

        #region (Hibernate Property) JobAuthorUsername

        private string _Username;

        public virtual string JobAuthorUsername
        {
            get { return _Username; }
            set { _Username = value; }
        }

        #endregion

        #region (Hibernate Property) VerboseLogging

        private bool _VerboseLogging;

        public virtual bool VerboseLogging
        {
            get { return _VerboseLogging; }
            set { _VerboseLogging = value; }
        }

        #endregion

        #region (Hibernate Property) AgentId

        private string _AgentId;

        /// <summary>
        /// Protected copy of the agent's Id, written by the Agent setter and compared by Equals.
        /// </summary>
        protected virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        #endregion

        #region (Hibernate Property) ScriptId

        private int _ScriptId;

        protected virtual int ScriptId
        {
            get { return _ScriptId; }
            set { _ScriptId = value; }
        }

        #endregion


        #region (Hibernate Property) NextExecutionTime

        /// <summary>
        /// The value lives on the schedule, not the job. Reading or setting it on a job with no
        /// schedule first creates a default one.
        /// </summary>
        public virtual DateTime NextExecutionTime
        {
            get { return Schedule.ExecutionTime; }
            set { Schedule.ExecutionTime = value; }
        }

        #endregion

        #region (Hibernate Property) JobName

        private string _JobName;
        /// <summary>
        /// Job Name
        /// </summary>
        public virtual string JobName
        {
            get { return _JobName; }
            set { _JobName = value; }
        }

        #endregion

        #region (Hibernate Property) ProxiedForAgentId
        private string _ProxiedForAgentId;
        /// <summary>
        /// Proxied for agent id. If non-null/non-empty, this job is being run using a proxy system, 
        /// and this is the agent actually requesting this job.
        /// </summary>
        public virtual string ProxiedForAgentId
        {
            get { return _ProxiedForAgentId; }
            set { _ProxiedForAgentId = value; }
        }
        #endregion

        #region (Override) Equals, GetHashCode

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // An object that is not a Job is never equal.
            Job otherj = obj as Job;
            if (otherj == null)
                return false;

            // Two jobs are equal when they point at the same agent Id and script Id, whatever
            // their own Id, schedule or name.
            return otherj.AgentId == AgentId &&
                otherj.ScriptId == ScriptId;
        }

        public override int GetHashCode()
        {
            // Joins the two keys into one string, for example AgentId "12" and ScriptId 3 hash as
            // "123". Equal jobs therefore share a hash.
            return (AgentId + ScriptId.ToString()).GetHashCode();
        }

        #endregion

        #region (Method) CopySettingsFrom

        /// <summary>
        /// The script reference is shared, but the schedule is cloned, so later changes to one
        /// job's schedule do not reach the other. Agent, author, name and proxy id are not copied.
        /// </summary>
        public virtual void CopySettingsFrom(Job j)
        {
            this.Script = j.Script;
            this.Schedule = j.Schedule.Clone();
            this.VerboseLogging = j.VerboseLogging;
        }
        #endregion

        #region (Override) ToString

        public override string ToString()
        {
            // Reads Agent.FullName, so an agent must be set. Script and Schedule are created on
            // demand if missing.
            return string.Format("Job [ '{0}', {1}, {2} ]", Script.Name, Agent.FullName, Schedule);
        }

        #endregion


    }
}
