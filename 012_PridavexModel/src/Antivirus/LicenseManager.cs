/*
 * Tracks the seat licenses attached to one feature and moves them between statuses. It draws an
 * available license from the partition's partner manager or creates a Fresh one, applies it, adds
 * Extended licenses a year apart, swaps an Extended license for a pooled one, and releases
 * licenses. CurrentSeatLicense decides which license the other methods act on and is recomputed
 * from SeatLicenses on each access. The partner manager repository is resolved from OldIoC on
 * first use unless one is assigned, and any method that reaches it needs AVFeature and its Agent
 * set first.
 */
using System;
using System.Collections.Generic;
using NHibernate;

using Pridavex.CoreFacilities.Repository;
using Pridavex.CoreFacilities;

namespace Pridavex.Model.Antivirus
{
    public class LicenseManager
    {

        /// <summary>
        /// Leaves AVFeature null. It must be assigned before calling any method that reads
        /// AVFeature.Agent or AVFeature.AVManager.
        /// </summary>
        public LicenseManager()
        {
            
        }

        public LicenseManager(AVFeature avFeature)
        {
            AVFeature = avFeature;
        }

        private AVFeature _AVFeature;

        private string _Id;

        private IRepository<AVPartnerManager> _AVPartnerManagerRepository;
        /// <summary>
        /// Resolved once on the first get and then cached. Assigning a repository beforehand skips
        /// the container lookup.
        /// </summary>
        public IRepository<AVPartnerManager> AVPartnerManagerRepository { get { if (_AVPartnerManagerRepository == null) _AVPartnerManagerRepository = OldIoC.Resolve<IRepository<AVPartnerManager>>(); return _AVPartnerManagerRepository; } set { _AVPartnerManagerRepository = value; } }
        public virtual AVFeature AVFeature
        {
            get
            {
                return _AVFeature;
            }
            set
            {
                _AVFeature = value;
            }
        }

        /// <summary>
        /// List order matters: CurrentSeatLicense, LastSeatLicense, ExtendLicense and
        /// ReleaseExtendedLicense all treat the final entry as the newest.
        /// </summary>
        private IList<SeatLicense> _SeatLicenses = new List<SeatLicense>();

        public virtual IList<SeatLicense> SeatLicenses
        {
            get
            {
                return _SeatLicenses;
            }
            set
            {
                _SeatLicenses = value;
            }
        }

        /// <summary>
        /// Returns, in this order, the first license that is InEffect, else the first Fresh one,
        /// else the last entry if it is Applied, else null. Example: with none in effect,
        /// [Available, Fresh, Applied] yields the Fresh one, and [Available, Applied] yields the
        /// last. Every access repeats the scan, so a status change between two reads can change the
        /// answer.
        /// </summary>
        public virtual SeatLicense CurrentSeatLicense
        {
            get
            {
                if (SeatLicenses.Count == 0)
                {
                    return null;
                }
                else
                {
                    // First, try to get the one that is in effect...
                    foreach (SeatLicense sl in SeatLicenses)
                    {
                        if (sl.InEffect)
                        {
                            return sl;
                        }
                    }

                    // Next, use the first one that is fresh
                    foreach (SeatLicense sl in SeatLicenses)
                    {
                        if (sl.LicenseStatus == SeatLicense.LicenseStatusType.Fresh)
                        {
                            return sl;
                        }
                    }

                    // If none are InEffect or Fresh, use the last one if it's really applied...
                    if (SeatLicenses[SeatLicenses.Count - 1].LicenseStatus == SeatLicense.LicenseStatusType.Applied)
                    {
                        return SeatLicenses[SeatLicenses.Count - 1];
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// The final list entry whatever its status, or null when the list is empty.
        /// </summary>
        public virtual SeatLicense LastSeatLicense
        {
            get
            {
                if (SeatLicenses.Count == 0)
                {
                    return null;
                }
                else
                {
                    return SeatLicenses[SeatLicenses.Count - 1];
                }
            }
        }

        

        /// <summary>
        /// Does nothing to the list while a current license exists and has not expired. Otherwise,
        /// a license from the partner manager's pool is marked Applied and partial and pointed at
        /// this manager. When the pool has none, a Fresh, non-partial license effective now is
        /// created and appended.
        /// </summary>
        public virtual void AllocateLicenseIfNeeded()
        {
            AVPartnerManager partnerManager = AVPartnerManagerRepository.Get(AVFeature.Agent.PartitionId);
            if (CurrentSeatLicense == null || CurrentSeatLicense.Expired)
            {
                SeatLicense seatLicense = partnerManager.NextAvailableSeatLicense();
                if (seatLicense != null)
                {
                    seatLicense.LicenseStatus = SeatLicense.LicenseStatusType.Applied;
                    seatLicense.LicenseManager = this;
                    seatLicense.WasPartial = true;
                    seatLicense.PartitionId = partnerManager.Id;
                }
                else
                {
                    // Set a very specific date that is before any other possible release intials date.
                    // This will ensure that it will not immediately expire.
                    SeatLicense sl1 = new SeatLicense(AVFeature.AVManager) {LicenseManager=this, Effective = DateTime.Now,
                        LicenseStatus = SeatLicense.LicenseStatusType.Fresh, PartitionId = partnerManager.Id, 
                        WasPartial = false, ReleasedOn = new DateTime(2007, 07, 03) };
                    SeatLicenses.Add(sl1);
                }
            }
        }

        /// <summary>
        /// Uses the same trigger as AllocateLicenseIfNeeded but never draws from the pool. It
        /// always appends a new Fresh, non-partial license effective now, and sets no ReleasedOn
        /// here.
        /// </summary>
        public virtual void AllocateSAASLicenseIfNeeded()
        {
            AVPartnerManager partnerManager = AVPartnerManagerRepository.Get(AVFeature.Agent.PartitionId);
            if (CurrentSeatLicense == null || CurrentSeatLicense.Expired)
            {
                SeatLicense sl1 = new SeatLicense(AVFeature.AVManager)
                  {
                      LicenseManager = this,
                      Effective = DateTime.Now,
                      LicenseStatus = SeatLicense.LicenseStatusType.Fresh,
                      PartitionId = partnerManager.Id,
                      WasPartial = false,
                  };
                SeatLicenses.Add(sl1);
            }
        }

        /// <summary>
        /// Only a Fresh current license changes: it becomes Applied and its Effective restarts at
        /// the moment of application. A missing current license, or one with any other status, is
        /// left as is.
        /// </summary>
        public virtual void ApplyLicense()
        {
            if (CurrentSeatLicense != null && CurrentSeatLicense.LicenseStatus == SeatLicense.LicenseStatusType.Fresh)
            {
                CurrentSeatLicense.LicenseStatus = SeatLicense.LicenseStatusType.Applied;
                CurrentSeatLicense.Effective = DateTime.Now;
            }
        }

        /// <summary>
        /// Chooses the Extended license with the earliest Effective. On a tie, the first one in
        /// list order is kept, because only a strictly earlier date replaces it. If there is no
        /// Extended license, nothing changes.
        /// </summary>
        public virtual void ApplyExtendedLicense()
        {
            SeatLicense extendedLicense = null;
            foreach (SeatLicense seatLicense in _SeatLicenses)
            {
                if (seatLicense.LicenseStatus == SeatLicense.LicenseStatusType.Extended)
                {
                    if (extendedLicense == null)
                    {
                        extendedLicense = seatLicense;
                    }
                    else if (seatLicense.Effective < extendedLicense.Effective)
                    {
                        extendedLicense = seatLicense;
                    }
                }
            }

            if (extendedLicense != null)
            {
                AVPartnerManager partnerManager = AVPartnerManagerRepository.Get(AVFeature.Agent.PartitionId);
                SeatLicense seatLicense = partnerManager.NextAvailableSeatLicense();
                // With the pool empty, the Extended license itself becomes Applied. If its
                // Effective falls on a later calendar day than today, it is pulled back to now, so
                // an extension dated a year ahead starts immediately. Dates are compared without
                // the time of day.
                if (seatLicense == null)
                {
                    extendedLicense.LicenseStatus = SeatLicense.LicenseStatusType.Applied;
                    DateTime effective = extendedLicense.Effective;
                    if (effective.Date > DateTime.Now.Date)
                    {
                        extendedLicense.Effective = DateTime.Now;
                    }
                }
                else
                {
                    // With a pooled license available, it is applied as partial, added to the list
                    // and tied to this feature, and the Extended license it replaces is removed.
                    seatLicense.LicenseStatus = SeatLicense.LicenseStatusType.Applied;
                    seatLicense.WasPartial = true;
                    SeatLicenses.Add(seatLicense);
                    seatLicense.AVFeature = AVFeature;
                    SeatLicenses.Remove(extendedLicense);
                }
            }
        }

        /// <summary>
        /// An Applied or Available current license is set to Available before removal. A Fresh or
        /// Extended one is removed with its status unchanged. With no current license, nothing
        /// happens.
        /// </summary>
        public virtual void ReleaseEffectiveLicense()
        {
            if (CurrentSeatLicense != null)
            {
                if (CurrentSeatLicense.LicenseStatus == SeatLicense.LicenseStatusType.Applied ||
                    CurrentSeatLicense.LicenseStatus == SeatLicense.LicenseStatusType.Available)
                    CurrentSeatLicense.LicenseStatus = SeatLicense.LicenseStatusType.Available;
                SeatLicenses.Remove(CurrentSeatLicense);
            }
        }

        /// <summary>
        /// Appends an Extended license effective one year after the last entry's Effective, so
        /// repeated calls chain one year apart. DateTime.AddYears turns February 29 into February
        /// 28 when the target year is not a leap year. An empty list returns without change.
        /// </summary>
        public virtual void ExtendLicense()
        {
            if (LastSeatLicense == null)
            {
                return;
            }
            
            SeatLicense seatLicense = new SeatLicense(AVFeature.AVManager) {LicenseManager=this};
            AVPartnerManager partnerManager = AVPartnerManagerRepository.Get(AVFeature.Agent.PartitionId);
            seatLicense.Effective = LastSeatLicense.Effective.AddYears(1);
            seatLicense.LicenseStatus = SeatLicense.LicenseStatusType.Extended;
            seatLicense.PartitionId = partnerManager.Id;
            seatLicense.WasPartial = false;
            SeatLicenses.Add(seatLicense);
        }

        /// <summary>
        /// Removes the final entry only when it is Extended, undoing the most recent ExtendLicense.
        /// Extended licenses earlier in the list are left alone.
        /// </summary>
        public virtual void ReleaseExtendedLicense()
        {
            if (LastSeatLicense != null && LastSeatLicense.LicenseStatus == SeatLicense.LicenseStatusType.Extended)
            {
                SeatLicenses.Remove(LastSeatLicense);            
            }
        }

        /// <summary>
        /// Counts the Extended entries in SeatLicenses, giving 0 for an empty list.
        /// </summary>
        public virtual int NumberOfExtendedLicenses()
        {
            int totalExtendedLicenses = 0;
            foreach (SeatLicense sl in SeatLicenses)
            {
                if (sl.LicenseStatus == SeatLicense.LicenseStatusType.Extended)
                {
                    totalExtendedLicenses++;
                }
            }
            return totalExtendedLicenses;
        }
    }
}
