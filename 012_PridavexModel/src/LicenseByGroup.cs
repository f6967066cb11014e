/*
 * Holds a seat limit for one group: the group id, a license type, the maximum seat count and two
 * decimal identifiers, with no checks on any of them.
 */
namespace Pridavex.Model
{
    public class LicenseByGroup
    {
        /// <summary>
        /// The product a group's seat limit (LicenseType) applies to.
        /// </summary>
        public enum GroupLicenseType
        {
            /// <summary>
            /// LicenseType is kept as a plain int, so compare it with
            /// (int)GroupLicenseType.Antivirus, which is 1; the default 0 matches no member.
            /// </summary>
            Antivirus = 1
        }

        private string _GroupId;
        private int _LicenseType;
        private int _MaxSeat;
        private decimal _PartitionId;
        /// <summary>
        /// Stored as decimal, like PartitionId.
        /// </summary>
        private decimal _MachGroupGuid;

        public virtual decimal MachGroupGuid
        {
            get { return _MachGroupGuid; }
            set { _MachGroupGuid = value; }
        }
        public virtual decimal PartitionId
        {
            get { return _PartitionId; }
            set { _PartitionId = value; }
        }

        public virtual string GroupId
        {
            get { return _GroupId; }
            set { _GroupId = value; }
        }

        public virtual int LicenseType
        {
            get { return _LicenseType; }
            set { _LicenseType = value; }
        }

        public virtual int MaxSeat
        {
            get { return _MaxSeat; }
            set { _MaxSeat = value; }
        }
     
    }
}
