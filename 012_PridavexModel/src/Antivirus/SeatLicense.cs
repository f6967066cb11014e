using System;

namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Seat license carrying a check sum that is used to detect tampering.
    /// </summary>
    public class SeatLicense
    {
        #region Constructors

        public SeatLicense()
        {
        }

        public SeatLicense(AVManager manager)
        {
            AVManager = manager;
        }

        #endregion //Constructors

        #region Properties

        /// <summary>
        /// The date from which the license is in effect
        /// </summary>
        public virtual DateTime Effective
        {
            get
            {
                return _Effective;
            }
            set
            {
                _Effective = value;
                _CheckSum = CalculatedCheckSum;
            }
        }

        /// <summary>
        /// The AV Feature object corresponding to this Seat License. 
        /// </summary>
        public virtual AVFeature AVFeature
        {
            get
            {
                return _AVFeature;
            }
            set
            {
                _AVFeature = value;
                _CheckSum = CalculatedCheckSum;
            }
        }

        /// <summary>
        /// Reference to the Agent LicenseManager that is holding this seat license.
        /// </summary>
        public virtual LicenseManager LicenseManager
        {
            get
            {
                return _AVFeature == null ? null : _AVFeature.LicenseManager;
            }
            // Setting a manager sets the feature and does not refresh the checksum, unlike the
            // AVFeature setter.
            set
            {
                if (value == null)
                {
                    _AVFeature = null;    
                }
                else
                {
                    _AVFeature = value.AVFeature;   
                }
                
            }
        }

        public virtual int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        /// <summary>
        /// Checksum of this license
        /// </summary>
        public virtual int CheckSum
        {
            get
            {
                return _CheckSum;
            }
        }

        /// <summary>
        /// Calculated check sum of this license.
        /// </summary>
        public virtual int CalculatedCheckSum
        {
            get
            {
                // The ReleasedOn value chooses the formula. A released date other than the
                // revision date gives null, which falls to the default formula.
                switch (GetCheckSumCalcType())
                {
                    case ChecksumCalcType.Original:
                        // string.GetHashCode is not promised to stay stable across .NET versions
                        // or processes, so stored checksums depend on the runtime that wrote them.
                        return ((_LicenseManager != null ? _LicenseManager.ToString() : "null") + _Effective.ToString() + _LicenseStatus +
                            (_ReleasedOn == null ? "null" : _ReleasedOn.ToString()) + "saltmgda").GetHashCode();

                    default:
                        return (_Effective.ToString() + _LicenseStatus +
                           (_ReleasedOn == null ? "null" : _ReleasedOn.ToString()) + "saltmgda").GetHashCode();
                }
            }
        }

        /// <summary>
        /// Determine if the license has already been tampered with.
        /// </summary>
        public virtual bool TamperedWith
        {
            get
            {
                // Under the original formula the check also moves the license to the revision date
                // and reseals it, so reading this property changes ReleasedOn and CheckSum.
                if (GetCheckSumCalcType() == ChecksumCalcType.Revision1)
                {
                    return CheckSum != CalculatedCheckSum;
                }
                else
                {
                    // The tamper result is taken before resealing, because resealing makes the
                    // stored and calculated values match.
                    bool tampered = CheckSum != CalculatedCheckSum;
                    ReleasedOn = CHECKSUM_REVISION1_DATE;
                    _CheckSum = CalculatedCheckSum;

                    return tampered;
                }
            }
        }

        /// <summary>
        /// The day on which this license will expire and no longer be valid.
        /// </summary>
        public virtual DateTime ExpiresOn
        {
            get
            {
                // The license is valid for exactly one calendar year. An effective date of 29 Feb
                // 2008 expires on 28 Feb 2009.
                return Effective.AddYears(1);
            }
        }

        /// <summary>
        /// Determine if the license has expired and can no longer be used.
        /// </summary>
        public virtual bool Expired
        {
            get
            {
                // Local time is used on both sides, so Effective must be stored in local time as
                // well.
                return DateTime.Now > ExpiresOn;
            }
        }

        /// <summary>
        /// If true, then this license is still in effect. Meaning that it is currently applied, already effective and not expired.
        /// </summary>
        public virtual bool InEffect
        {
            get
            {
                return !Expired && Effective <= DateTime.Now && LicenseStatus == LicenseStatusType.Applied;
            }
        }

        /// <summary>
        /// Keeps track of the status of this license. Whether it is applied to an Agent or on the reapplication queue.
        /// </summary>
        public virtual LicenseStatusType LicenseStatus
        {
            get { return _LicenseStatus; }
            set 
            {
                _LicenseStatus = value;

                //If set to an available state remove it from the license manager
                if (value == LicenseStatusType.Available || value == LicenseStatusType.Tampered)
                {
                    // Leaving for Available or Tampered also removes the license from its
                    // manager's collection and clears its feature link.
                    if (this.LicenseManager != null)
                    {
                        this.LicenseManager.SeatLicenses.Remove(this);
                        this.LicenseManager = null;
                    }
                }

                // The checksum is recomputed after the manager is detached, so the stored value
                // covers the final state.
                _CheckSum = CalculatedCheckSum;
            }
        }

        public virtual DateTime? ReleasedOn
        {
            get { return _ReleasedOn; }
            // The checksum is not updated here, so the ReleasedOn value that TamperedWith writes
            // is sealed only by its next line.
            set 
            {
                _ReleasedOn = value;
            }
        }

        /// <summary>
        /// 
        /// Navigation property to get to the parent AVManager.
        /// This can be invalid during asynchronous clean up operations because 
        /// an AVManager may not exist in the KDC database but a seat license
        /// marked for re application may still exist and need to be cleaned up and validated.
        /// For these purposes this reference is not valid.
        /// </summary>
        public virtual AVManager AVManager
        {
            get
            {
                return _AVManager;
            }
            set
            {
                _AVManager = value;
            }
        }

        /// <summary>
        /// 
        /// Contains the AVManager partition ID and does not get set back automatically when this is a free floating seat license.
        /// </summary>
        public virtual decimal PartitionId
        {
            get { return _PartitionId; }
            set { _PartitionId = value; }
        }

        /// <summary>
        /// returns true if this license is the result of a partial application.
        /// </summary>
        public virtual bool WasPartial
        {
            get { return _WasPartial; }
            set { _WasPartial = value; }
        }

        #endregion //Properties

        #region Implementation

        /// <summary>
        /// enumerated type specifing which checksum calculation is used to validate this license when verifying that it hasn't been tampered with.
        /// </summary>
        protected enum ChecksumCalcType
        {
            Original, //1.0 - 6.0rc1
            Revision1  //6.0rc2 - onwards.
        }

        protected ChecksumCalcType? GetCheckSumCalcType()
        {
            if (ReleasedOn == null)
            {
                // A license that has not been released uses the original calculation.
                return ChecksumCalcType.Original;
            }
            else if (ReleasedOn == CHECKSUM_REVISION1_DATE)
            {
                return ChecksumCalcType.Revision1;
            }

            return null;
        }

        public enum LicenseStatusType
        {
            Fresh, //never been applied before
            Applied, //currently owned by a license machine
            Available, //previously owned by a license machine but no longer and ready to be reapplied
            Tampered, //previously owned by a license machine but no longer and tampered with so it needs to be logged
            Extended, //fresh license that was previously held on by the license machine but no longer
            Dummy,
            Activated = 6,
            Active = 7,
            Confirmed = 8,
            Denied = 9,
            Expired = 10,
            Floating = 11,
            ReadyForUse = 12,
            Reserved = 13,
        }

        #region Variables

        private DateTime _Effective;

        private LicenseManager _LicenseManager;
        private int _Id;
        private int _CheckSum;
        //fresh licenses are normally unheld licenses distributed by the license machine
        //anything else can be reapplied by the LM
        private LicenseStatusType _LicenseStatus;
        private DateTime? _ReleasedOn;
        private AVManager _AVManager;
        private AVFeature _AVFeature;
        private decimal _PartitionId;
        private bool _WasPartial;

        /// <summary>
        /// This date marks the revision checksum. ReleasedOn must match it exactly, time part
        /// included.
        /// </summary>
        private readonly DateTime CHECKSUM_REVISION1_DATE = new DateTime(2007, 7, 3);

        #endregion //Variables

        #endregion
    }
}
