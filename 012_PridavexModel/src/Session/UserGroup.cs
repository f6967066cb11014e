/*
 * Links a set of users to the agent groups they may see, holding both AgentGroup objects and a
 * separate set of group names. User.AccessibleAgentGroupNames reads only the name sets of a user's
 * groups.
 */
using System.Collections.Generic;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Session
{
    /// <summary>
    /// An entitlement combining a set of Users and a set of AgentGroups.
    /// </summary>
    public class UserGroup
    {
        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual Iesi.Collections.Generic.ISet< User > Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        public virtual Iesi.Collections.Generic.ISet< AgentGroup > AccessibleAgentGroups
        {
            get { return _AccessibleAgentGroups; }
            set { _AccessibleAgentGroups = value; }
        }

        /// <summary>
        /// If any group of a user holds "*" here, that user's combined list collapses to just "*",
        /// which CanAccessAllAgentGroups treats as access to every group.
        /// </summary>
        public virtual Iesi.Collections.Generic.ISet<string> AccessibleAgentGroupNames
        {
            get { return _AccessibleAgentGroupNames; }
            set { _AccessibleAgentGroupNames = value; }
        }

        private string _Name;
        private int _Id;
        private Iesi.Collections.Generic.ISet<User> _Users;
        private Iesi.Collections.Generic.ISet<AgentGroup> _AccessibleAgentGroups;
        private Iesi.Collections.Generic.ISet<string> _AccessibleAgentGroupNames;
    }
}
