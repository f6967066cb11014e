using System;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Antimalware agents profiles Share settings
    /// </summary>
    public class ProfileShareSettings
    {
        private int _ProfileId;
        private int _OwnerId;
        private bool _ShareAll;
        private int _ReadWrite;
        /// <summary>
        /// Holds user ids. Adding an id that is already present has no effect.
        /// </summary>
        private ISet<int> _ShareList;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProfileShareSettings()
        {
            // Starts as an empty sorted set, so a new instance shares with no listed ids, and the
            // ids are kept in ascending order.
            _ShareList = new SortedSet<int>();
        }

        /// <summary>
        /// Identifier of the profile
        /// </summary>
        public virtual Int32 ProfileId
        {
            get { return _ProfileId; }
            set { _ProfileId = value; }
        }

        /// <summary>
        /// Identifier of the user who owns this profile
        /// </summary>
        public virtual Int32 OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }

        /// <summary>
        /// Behavior flag:
        /// when true - profile is shared with all users, GroupString holds users, outside of the sharing (color red)
        /// when false - profile is shared wiith users listed in the GroupString.
        /// </summary>
        public virtual Boolean ShareAll
        {
            get { return _ShareAll; }
            set { _ShareAll = value; }
        }

        /// <summary>
        /// Read-write shared profile flag:
        /// when true - profile is shared as read-only
        /// when false - profile is shared for read-write.
        /// </summary>
        public virtual Int32 ReadWrite
        {
            get { return _ReadWrite; }
            set { _ReadWrite = value; }
        }

        /// <summary>
        /// Set of shared ids
        /// </summary>
        public virtual ISet<int> ShareList
        {
            get { return _ShareList; }
            set { _ShareList = value; }
        }
        
    }
}
