/*
 * Records the outcome of a script's last execution on an agent: when it ran, whether it succeeded,
 * and which job author ran it.
 */
using System;

namespace Pridavex.Model.Core
{
    public class ScriptStatus
    {
        private Script _Script;
        private Agent _Agent;
        private string _AdminName;
        /// <summary>
        /// Null while no execution time has been recorded.
        /// </summary>
        private DateTime? _LastExecutionTime;
        private bool _Successful;
        private int _Id;

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual Script Script
        {
            get { return _Script; }
            set { _Script = value; }
        }

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        public virtual DateTime? LastExecutionTime
        {
            get { return _LastExecutionTime; }
            set { _LastExecutionTime = value; }
        }

        public virtual bool Successful
        {
            get { return _Successful; }
            set { _Successful = value; }
        }

        public virtual string JobAuthorUserName
        {
            get { return _AdminName; }
            set { _AdminName = value; }
        }

        public override string ToString()
        {
            // Script must be set, since its Name is read. A failed run ends with the time followed
            // by and Failed; a successful one ends with Successfully.
            return
                string.Format("Script '{0}' executed by {1} at {2} {3} ", Script.Name, JobAuthorUserName, LastExecutionTime, Successful ? "Successfully" : "and Failed");
        }
    }
}
