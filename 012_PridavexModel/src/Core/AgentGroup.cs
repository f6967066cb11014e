/*
 * Describes a named agent group that can nest under another group through ParentGroup, forming a
 * tree, and lists the group's member agents.
 */
using System.Collections.Generic;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Core
{
    /// <summary>
    /// This one is self-explanatory.
    /// </summary>
    public class AgentGroup
    {
        private string _Name;

        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private AgentGroup _Parent;

        public virtual AgentGroup ParentGroup
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        /// <summary>
        /// Not initialized here, so Agents is null until a set is assigned.
        /// </summary>
        private ISet<Agent> _Agents;

        public virtual ISet<Agent> Agents
        {
            get { return _Agents; }
            set { _Agents = value; }
        }
    }
}
