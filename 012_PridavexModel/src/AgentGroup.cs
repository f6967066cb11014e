/*
 * Named node in a tree of agent groups: each group points to its parent through ParentGroup and
 * holds its member agents in a set, which stays null until assigned.
 */
using System.Collections.Generic;
using Iesi.Collections.Generic;

namespace Pridavex.Model
{
    public class AgentGroup
    {
        private string _Name;
        private AgentGroup _Parent;
        private Iesi.Collections.Generic.ISet<Agent> _Agents;

        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public virtual AgentGroup ParentGroup
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        public virtual Iesi.Collections.Generic.ISet<Agent> Agents
        {
            get { return _Agents; }
            set { _Agents = value; }
        }
    }
}
