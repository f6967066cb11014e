using System;
using System.Collections.Generic;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Session {
    /// <summary>
    /// The VSA user account.
    /// </summary>
    [Serializable]
    public class User {

        /// <summary>
        /// The kind of administrative privileges the user is encharged with. Note that
        /// in addition, all users may or may not belong to groups to which they are
        /// entitled. So the effective privileges will be the intersect of these then.
        /// </summary>
        public enum AdminLevelType {
            NoPrivileges = 0,
            Standard = 1,
            Master = 2
        }

        public virtual int LangId
        {
            get { return _LangId; }
            set { _LangId = value; }
        }

        /// <summary>
        /// The account name of the user.
        /// </summary>
        public virtual string Name {
            get { return _Username; }
            set { _Username = value; }
        }
        
        /// <summary>
        /// The user account's database ID.
        /// </summary>
        public virtual int Id {
            get { return _Id; }
            set { _Id = value; }
        }
        public virtual Iesi.Collections.Generic.ISet<UserGroup> Groups
        {
            get { return _Groups; }
            set { _Groups = value; }
        }

        public virtual IList<string> AccessibleAgentGroupNames
        {
            get
            {
                bool foundAll = false;
                IList<string> set = new List<string>();

                foreach (UserGroup group in Groups)
                {
                    foreach (string name in group.AccessibleAgentGroupNames)
                    {
                        if (name == "*")
                        {
                            foundAll = true;
                            break;
                        }
                        else
                        {
                            set.Add(name);
                        }
                    }
                    if (foundAll == true)
                    {
                        set.Clear();
                        set.Add("*");
                        break;
                    }
                }
                return set;
            }
        }

        public virtual bool CanAccessAllAgentGroups
        {
            get
            {
                return IsMasterAdmin || AccessibleAgentGroupNames.Contains("*");
            }
        }

        public virtual UserSettings UserSettings
        {
            get { return _UserSettings; }
            set { _UserSettings = value; }
        }

        /// <summary>
        /// Reads or writes whether the user has the rights of a master admin.
        /// </summary>
        public virtual bool IsMasterAdmin
        {
            get { return _IsMasterAdmin; }
            set { _IsMasterAdmin = value; }
        }

        /// <summary>
        /// Poll whether the user object is the pseudo-user "*System*".
        /// </summary>
        public virtual bool IsSystemUser
        {
            get { return false; }
        }

        private UserSettings _UserSettings;
        private bool _IsMasterAdmin;
        private string _Username;
        private int _Id;
        private Iesi.Collections.Generic.ISet< UserGroup > _Groups;
        private int _LangId;
    }

    /// <summary>
    /// A pseudo-User representing the not-really-user "*System*" that performs actions on the agent
    /// behalf, such as keeping its logs up to date.
    /// 
    /// Note that this is a stand-alone object with no underlying database state.
    /// </summary>
    public class SystemUser : User {

        public override bool IsMasterAdmin {
            get { return true; }
            set { }
        }

        public override bool IsSystemUser
        {
            get { return true; }
        }

        public override string Name
        {
            get { return "*System*"; }
        }
    }
}
