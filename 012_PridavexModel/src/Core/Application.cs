using System;

namespace Pridavex.Model.Core
{
    [Serializable]
    /// <summary>
    /// Describes an application that is currently installed on an agent system.
    /// </summary>
    public class Application
    {
        private Agent _Agent;

        private string _ProductName;
        /// <summary>
        /// The visible product name.
        /// </summary>
        public virtual string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }

        private string _ExecutableName;
        /// <summary>
        /// The name (not path) of the executable.
        /// </summary>
        public virtual string ExecutableName
        {
            get { return _ExecutableName; }
            set { _ExecutableName = value; }
        }

        private string _Version;
        /// <summary>
        /// The version number.
        /// </summary>
        public virtual string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        private string _DirectoryPath;
        /// <summary>
        /// The directory path on the agent machine.
        /// </summary>
        public virtual string DirectoryPath
        {
            get { return _DirectoryPath; }
            set { _DirectoryPath = value; }
        }

        private string _AgentId;
        /// <summary>
        /// This doubles as the key to the Agents table and the foreign key that links
        /// to it.
        /// </summary>
        public virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        /// <summary>
        /// The parent agent.
        /// </summary>
        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        /// <summary>
        /// Identity is the pair (AgentId, ExecutableName); product name, version and path are
        /// ignored, so two versions of the same executable on one agent count as equal and a set
        /// such as Agent.Applications keeps only one of them.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Application) 
            {
                Application a = obj as Application;

                return (a.AgentId == AgentId && a.ExecutableName == ExecutableName);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the concatenation, consistent with Equals: equal objects give the same
            // string. Distinct pairs can concatenate to the same string, e.g. "ab"+"c" and
            // "a"+"bc", which only costs a collision.
            return (AgentId+ExecutableName).GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Application '{0}' ('{1}')  ver. {2} ",ExecutableName,ProductName,Version);
        }

        private bool _LastAudit;

        public virtual bool LastAudit
        {
            get { return _LastAudit; }
            set { _LastAudit = value; }
        }
    }
}
