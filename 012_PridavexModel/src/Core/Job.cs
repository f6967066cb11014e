/*
 * Holds one scheduled run of a script on an agent, with the author's name, a verbose flag and a
 * note. Assigning Agent or Script also records its id in AgentId or ScriptId. Those two ids alone
 * drive Equals and GetHashCode, so two jobs for the same agent and script are equal whatever their
 * schedules. Schedule and Script are created empty on first read, and NextExecutionTime reads and
 * writes straight through to the schedule.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.Model.Core
{
    /// <summary>
    /// The model class representing the jobs about to be executed by the backend.
    /// </summary>
    public class Job
    {
        private int _Id;

        public Job()
        {
            
        }

        /// <summary>
        /// The supplied schedule is not stored itself. NextStaggeredSchedule advances that
        /// schedule's own counter, so jobs built one after another from one staggered schedule
        /// start one stagger interval apart. With a null schedule, the job keeps the default
        /// schedule made on first read.
        /// </summary>
        public Job(Agent agent, Script script, JobSchedule schedule, string adminName) : this ()
        {
            Agent = agent;
            Script = script;
            if (schedule != null)
            {
                Schedule = schedule.NextStaggeredSchedule();
            }
            JobAuthorUsername = adminName;
        }

        private JobSchedule _Schedule;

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

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private Agent _Agent;

        public virtual Agent Agent
        {
            get { return _Agent; }
            set
            {
                _Agent = value;
                // A null agent cannot be assigned, since its Id is read here to keep AgentId in
                // step for Equals.
                _AgentId = _Agent.Id;
            }
        }

        private Script _Script;

        public virtual Script Script
        {
            get
            {
                if (_Script == null)
                {
                    _Script = new Script ();
                }
                return _Script;
            }
            set
            {
                _Script = value;
                // Reading Id here gives a script with no id a random one, which then becomes
                // ScriptId.
                _ScriptId = _Script.Id;
            }
        }

        private string _Username;

        public virtual string JobAuthorUsername
        {
            get { return _Username; }
            set { _Username = value; }
        }

        private bool _VerboseLogging;

        public virtual bool VerboseLogging
        {
            get { return _VerboseLogging; }
            set { _VerboseLogging = value; }
        }

        private string _AgentId;

        protected virtual string AgentId
        {
            get
            {
                return _AgentId;
            }
            set { _AgentId = value; }
        }

        private int _ScriptId;

        protected virtual int ScriptId
        {
            get { return _ScriptId; }
            set { _ScriptId = value; }
        }

        public virtual DateTime NextExecutionTime 
        {
            get { return Schedule.ExecutionTime; } 
            set { Schedule.ExecutionTime = value; } 
        }
 

        private string _Note;

        public virtual string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            Job other = obj as Job;
            if (other == null)
            {
                return false;
            }

            return AgentId == other.AgentId && ScriptId == other.ScriptId;
        }

        public override int GetHashCode()
        {
            // Joins the agent id text and the script id, so agent "a1" with script 5 hashes the
            // text "a15", and equal jobs hash alike.
            return (AgentId + ScriptId).GetHashCode();
        }

        public virtual void CopySettingsFrom(Job j) 
        {
            // The script is shared but the schedule is cloned, so later timing edits on this job
            // leave the source job untouched. Agent, author, note and id are not copied.
            Script = j.Script;
            Schedule = j.Schedule.Clone();
            VerboseLogging = j.VerboseLogging;
        }

        public override string ToString()
        {
            return string.Format("Job [ '{0}', {1}, {2} ]", this.Script.Name, this.Agent.FullName, Schedule);
        }
    }
}
