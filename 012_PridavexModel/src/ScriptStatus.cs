/*
 * Records the outcome of one script run on an agent: who authored the job, when it last executed
 * and whether it succeeded. ToString formats these as a single log line.
 */
using System;

namespace Pridavex.Model
{
    public class ScriptStatus
    {
        private Script _Script;
        private Agent _Agent;
        private string _AdminName;
        private DateTime? _LastExecutionTime = null;
        private bool _Successful;
        private int _Id;

        #region Fields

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

        /// <summary>
        /// Reads Script.Name, so Script must be set first. A null LastExecutionTime prints as empty
        /// text. A failed run reads as "Script 'X' executed by admin at &lt;time&gt; and Failed ",
        /// with a trailing space.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Script '{0}' executed by {1} at {2} {3} ",
                Script.Name, JobAuthorUserName, LastExecutionTime, Successful ? "Successfully" : "and Failed");
        }
        #endregion Fields
    }
}
