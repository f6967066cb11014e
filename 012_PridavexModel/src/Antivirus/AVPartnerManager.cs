/*
 * Holds licensing and update settings for a partner account: seat license lists, license number
 * and type, usage counters, the default profile and install options. Both license lists start
 * empty rather than null. NextAvailableSeatLicense scans AvailableSeatLicenses to choose a seat,
 * and the other members only store values.
 */
using System;
using System.Collections.Generic;
using log4net;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Antivirus
{
    public class AVPartnerManager
    {
        private ILog log = LogManager.GetLogger(typeof(AVManager));
        public AVPartnerManager() { }

        /// <summary>
        /// Starts as a new instance, so UserPromptSettings is not null on a freshly built object.
        /// </summary>
        private UserPromptSettings _UserPromptSettings = new UserPromptSettings();
        /// <summary>
        /// Both lists start empty, so a new manager finds no seat and items can be added without
        /// setup. A setter can still replace either list with null.
        /// </summary>
        private IList<SeatLicense> _AvailableSeatLicenses = new List<SeatLicense>();
        private int _LicenseUsedCount;
        private int _UpdatesPerHour;
        private string _LicenseNumber;
        private AVProfile _DefaultProfile;
        private DateTime? _LastUpdateTime;
        private long _MailboxDaysUsed;
        private int _MailboxesProtected;
        private InstallOptionsComponent _InstallOptions;
        private IList<SeatLicense> _FloatingSeatLicenses = new List<SeatLicense>();
        private int _ClientEventBatchSize;
        private TELSAVIALicenseType _TELSAVIALicenseType;
        /// <summary>
        /// Id is a decimal here, unlike the int ids of the other classes in this folder.
        /// </summary>
        private decimal _Id;

        public enum InstallDownloadStatus
        {
            Downloading,
            Waiting,
            Completed,
            Failed
        }

        //Enum for License Type : License type possible could be Evaluation or Permanent
        public enum TELSAVIALicenseType
        {
            Evaluation,
            Permanent
        }

        public virtual decimal Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual int ClientEventBatchSize
        {
            get { return _ClientEventBatchSize; }
            set { _ClientEventBatchSize = value; }
        }

        public virtual AVProfile DefaultProfile
        {
            get { return _DefaultProfile; }
            set { _DefaultProfile = value; }
        }

        public virtual DateTime? LastUpdateTime
        {
            get { return _LastUpdateTime; }
            set { _LastUpdateTime = value; }
        }

        public virtual UserPromptSettings UserPromptSettings
        {
            get { return _UserPromptSettings; }
            set { _UserPromptSettings = value; }
        }

        public virtual IList<SeatLicense> AvailableSeatLicenses
        {
            get { return _AvailableSeatLicenses; }
            set { _AvailableSeatLicenses = value; }
        }

        public virtual InstallOptionsComponent InstallOptions
        {
            get { return _InstallOptions; }
            set { _InstallOptions = value; }
        }

        public virtual string LicenseNumber
        {
            get { return _LicenseNumber; }
            set { _LicenseNumber = value; }
        }

        /// <summary>
        /// Backed by the TELSAVIALicenseType field. That enum has only Evaluation and Permanent,
        /// and Evaluation, as the first member, is the default.
        /// </summary>
        public virtual TELSAVIALicenseType LicenseType
        {
            get { return _TELSAVIALicenseType; }
            set { _TELSAVIALicenseType = value; }
        }

        /// <summary>
        /// Returns the first license in list order that is Available and not expired, or null when
        /// none qualifies or the list is empty. It only picks the seat and does not change the
        /// license status. Two callers asking before either one marks a seat will therefore get the
        /// same license. A null list makes the loop throw.
        /// </summary>
        public virtual SeatLicense NextAvailableSeatLicense()
        {
            foreach (var license in AvailableSeatLicenses)
            {
                if (license.LicenseStatus == SeatLicense.LicenseStatusType.Available && !license.Expired)
                    return license;
            }

            return null;
        }

        public virtual int LicenseUsedCount
        {
            get { return _LicenseUsedCount; }
            set { _LicenseUsedCount = value; }
        }

        public virtual int UpdatesPerHour
        {
            get { return _UpdatesPerHour; }
            set { _UpdatesPerHour = value; }
        }

        public virtual IList<SeatLicense> FloatingSeatLicenses
        {
            get { return _FloatingSeatLicenses; }
            set { _FloatingSeatLicenses = value; }
        }

        public virtual long MailboxDaysUsed
        {
            get { return _MailboxDaysUsed; }
            set { _MailboxDaysUsed = value; }
        }

        public virtual int MailboxesProtected
        {
            get { return _MailboxesProtected; }
            set { _MailboxesProtected = value; }
        }
    }
}
