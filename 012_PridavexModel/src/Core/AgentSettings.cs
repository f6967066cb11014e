/*
 * Holds per-agent settings: a version number, a temporary directory path, and both the owning
 * agent's Id and a reference to that agent, each stored independently with nothing keeping them in
 * step.
 */
using System;

namespace Pridavex.Model.Core
{
    public class AgentSettings
    {
        private string _AgentId;
        private Agent _Agent;
        private int _Version;

        public virtual int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        private string _TempDir;

        public virtual string TempDir
        {
            get { return _TempDir; }
            set { _TempDir = value; }
        }

        public virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }
    }
}
