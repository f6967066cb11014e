/*
 * Holds the state of one antivirus manager record: licensing and seat licenses, signature and
 * update data, installer download progress for 32-bit, x64 and Exchange installers, the scripts
 * run on agents, and known conflicting applications. Most members are plain properties over
 * private fields, and every instance property and method is virtual. The script properties read
 * and write entries of the AVScripts dictionary under fixed AVScript keys. To decide whether an
 * agent may receive the antivirus feature, CanInstallAVFeatureMessage builds a text reason from
 * the agent, the first SiteParams record and the agent's AVFeature. GetCanInstallAVFeatureStatus
 * turns that exact text into an enum, and CanInstallAVFeature reduces the enum to a bool, so the
 * message texts and the mapping must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Timers;

using Iesi.Collections.Generic;

using Pridavex.CoreFacilities;
using Pridavex.CoreFacilities.Repository;

using NHibernate.Criterion;

namespace Pridavex.Model.Antivirus
{
    public class AVManager
    {
        private string _Name;
        private int _Id;

        /// <summary>
        /// Both license sync times start as null and stay null until a caller assigns them; nothing
        /// in this class sets them.
        /// </summary>
        private DateTime? _LicenseSyncTime = null;
        private DateTime? _ExchangeLicSynchTime = null;

        private string _SignatureHash;
        private int _UpdatesPerHour;
        private string _UpdateURL;
        private AVProfile _DefaultProfile;
        private string _InstallCommandLine;
        private string _AVClientVersion;
        private string _KAVMIVersion;
        private string _KAVVersion;
        private DateTime? _LastUpdateTime;
        private DateTime? _SignaturePublishTime;
        private string _LicenseNumber;
        private DateTime? _LicenseExpirationDate;
        private string _SignatureVersion;
        private long _MailboxDaysUsed;
        private int _MailboxesProtected;
        private DateTime? _ProcessBatchLastCompletedAt;
        private DateTime? _CheckForUpdatesLastCompletedAt;
        private string _LatestMajorClientVersion;
        private int _LicenseUsedCount;


        /// <summary>
        /// One logger per instance; within this class it is written to only by ConflictingAppsCSV.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(AVManager));

        /// <summary>
        /// Starts empty, so every script getter below returns null until a script is stored under
        /// its key.
        /// </summary>
        private IDictionary<AVScript, Script> _AVScripts = new Dictionary<AVScript, Script>();
        private UserPromptSettings _UserPromptSettings = new UserPromptSettings();
        private IList<SeatLicense> _AvailableSeatLicenses = new List<SeatLicense>();

        private AVPartnerManager _avPartnerManager;
        public virtual AVPartnerManager AVPartnerManager
        {
            get { return _avPartnerManager; }
            set { _avPartnerManager = value; }
        }

        private InstallOptionsComponent _InstallOptions;

        /// <summary>
        /// Auto-property with no backing field of its own; it reads 0 until assigned.
        /// </summary>
        public virtual int ClientEventBatchSize
        {
            get;
            set;
        }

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

        public virtual AVProfile DefaultProfile
        {
            get { return _DefaultProfile; }
            set { _DefaultProfile = value; }
        }

        public virtual string AVClientVersion
        {
            get { return _AVClientVersion; }
            set { _AVClientVersion = value; }
        }

        /// <summary>
        /// Reads and writes _KAVMIVersion. It has no link to APIVersionNumber, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public virtual string APIVersion
        {
            get { return _KAVMIVersion; }
            set { _KAVMIVersion = value; }
        }

        /// <summary>
        /// Reads and writes _KAVVersion, a separate field from AVClientVersion.
        /// </summary>
        public virtual string PridavexAVVersion
        {
            get { return _KAVVersion; }
            set { _KAVVersion = value; }
        }


        public virtual DateTime? LastUpdateTime
        {
            get { return _LastUpdateTime; }
            set { _LastUpdateTime = value; }
        }

        public virtual DateTime? SignaturePublishTime
        {
            get { return _SignaturePublishTime; }
            set { _SignaturePublishTime = value; }
        }

        public virtual string LicenseNumber
        {
            get { return _LicenseNumber; }
            set { _LicenseNumber = value; }
        }

        public virtual DateTime? LicenseExpirationDate
        {
            get { return _LicenseExpirationDate; }
            set { _LicenseExpirationDate = value; }
        }

        public virtual IDictionary<AVScript, Script> AVScripts
        {
            get { return _AVScripts; }
            set { _AVScripts = value; }
        }

        public virtual UserPromptSettings UserPromptSettings
        {
            get { return _UserPromptSettings; }
            set { _UserPromptSettings = value; }
        }

        /// <summary>
        /// Each script property checks ContainsKey first, so a missing entry yields null instead of
        /// the dictionary indexer throwing. Setting adds or replaces the entry under the fixed key;
        /// setting null stores a null entry, which then also reads back as null. Replacing
        /// AVScripts as a whole changes what all of these accessors see.
        /// </summary>
        public virtual Script InstallForcedScript
        {
            get {
                if (!AVScripts.ContainsKey(AVScript.InstallViaKServer)) return null;
                return AVScripts[AVScript.InstallViaKServer];
            }
            set { AVScripts[AVScript.InstallViaKServer] = value; }
        }

        public virtual Script InstallPoliteScript
        {
            get {
                if (!AVScripts.ContainsKey(AVScript.InstallPolite)) return null;
                return AVScripts[AVScript.InstallPolite]; 
            }
            set { AVScripts[AVScript.InstallPolite] = value; }
        }

        public virtual Script RemoveScript
        {
            get {
                if (!AVScripts.ContainsKey(AVScript.Remove)) return null;
                return AVScripts[AVScript.Remove];
            }
            set { AVScripts[AVScript.Remove] = value; }
        }

        public virtual Script EnableDisableScript
        {
            get {
                if (!AVScripts.ContainsKey(AVScript.EnableDisableFileMonitor)) return null;
                return AVScripts[AVScript.EnableDisableFileMonitor];
            }
            set { AVScripts[AVScript.EnableDisableFileMonitor] = value; }
        }

        public virtual Script FullScanScript
        {
            get {
                if (!AVScripts.ContainsKey(AVScript.FullScan)) return null;
                return AVScripts[AVScript.FullScan];
            }
            set { AVScripts[AVScript.FullScan] = value; }
        }

        public virtual Script CancelFullScanScript
        {
            get {
                if (!AVScripts.ContainsKey(AVScript.CancelFullScan)) return null;
                return AVScripts[AVScript.CancelFullScan];
            }
            set { AVScripts[AVScript.CancelFullScan] = value; }
        }

        public virtual Script UpdateScript
        {
            get { return null; }
            set { }
        }

        public virtual Script UpdateConfigScript
        {
            get {
                if (!AVScripts.ContainsKey(AVScript.LoadConfiguration)) return null;
                return AVScripts[AVScript.LoadConfiguration];
            }
            set { AVScripts[AVScript.LoadConfiguration] = value; }
        }

        /// <summary>
        /// Static and writable, so it is shared by every instance; assigning it changes the value
        /// seen everywhere in the process.
        /// </summary>
        public static int DefaultId = 1;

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

        /// <summary>
        /// Walks AvailableSeatLicenses in list order and returns the first license whose status is
        /// Available and which is not Expired. It returns null for an empty list or when none
        /// qualifies. FloatingSeatLicenses is never searched here.
        /// </summary>
        public virtual SeatLicense NextAvailableSeatLicense()
        {
            foreach (SeatLicense sl in AvailableSeatLicenses)
            {
                if (sl.LicenseStatus == SeatLicense.LicenseStatusType.Available && !sl.Expired)
                    return sl;
            }
            return null;
        }

        /// <summary>
        /// ConflictFound and CanUpgrade count as installable along with CanInstall. Every other
        /// status, including RequiresAgentUpdate and OsNotSupported, gives false.
        /// </summary>
        public virtual bool CanInstallAVFeature(Agent agent)
        {
            CanInstallAVFeatureStatus status = GetCanInstallAVFeatureStatus(agent);
            return status == CanInstallAVFeatureStatus.CanInstall || status == CanInstallAVFeatureStatus.ConflictFound || status == CanInstallAVFeatureStatus.CanUpgrade;
        }

        // This version adds the message returned by CanInstallAVFeatureMessage()
        public virtual bool CanInstallAVFeature(Agent agent, IList<string> messages)
        {
            // The status call already builds the message internally, and the next line builds it
            // again, so the SiteParams and AVFeature lookups run twice. The message is appended
            // even when it is empty, and messages must not be null.
            CanInstallAVFeatureStatus status = GetCanInstallAVFeatureStatus(agent);
            string message = CanInstallAVFeatureMessage(agent);
            messages.Add(message);
            return status == CanInstallAVFeatureStatus.CanInstall || status == CanInstallAVFeatureStatus.ConflictFound || status == CanInstallAVFeatureStatus.CanUpgrade;
        }

        /// <summary>
        /// Members without an explicit value count up from 0, so RequireExchangeLicense is 7.
        /// NoAntivirusInstalled is pinned to 8, and NotAvailable is the same value, so the two
        /// compare equal.
        /// </summary>
        public enum CanInstallAVFeatureStatus
        {
            CanInstall,
            ConflictFound,
            RequiresAgentUpdate,
            OsNotSupported,
            OsRequiresServicePack,
            ExchangeAnd85,
            CanUpgrade,
            RequireExchangeLicense,
            NoAntivirusInstalled = 8,
            NotAvailable = NoAntivirusInstalled,
        }

        /// <summary>
        /// Maps the exact text returned by CanInstallAVFeatureMessage to a status. An empty or null
        /// text means CanInstall, and any text not matched below falls through to ConflictFound.
        /// </summary>
        public virtual CanInstallAVFeatureStatus GetCanInstallAVFeatureStatus(
            Agent agent)
        {
            string s = CanInstallAVFeatureMessage(agent);
            if (string.IsNullOrEmpty(s))
            {
                return CanInstallAVFeatureStatus.CanInstall;
            }

            if (s == "Requires Agent Update")
            {
                return CanInstallAVFeatureStatus.RequiresAgentUpdate;
            }

            if (s == "OS not supported")
            {
                return CanInstallAVFeatureStatus.OsNotSupported;
            }

            if (s == "Requires OS Service Pack")
            {
                return CanInstallAVFeatureStatus.OsRequiresServicePack;
            }

            if (s == "Uninstall Exchange Component Before Upgrading")
            {
                return CanInstallAVFeatureStatus.ExchangeAnd85;
            }

            // Both upgrade texts give CanUpgrade, so the status alone does not say whether the
            // upgrade concerns the Exchange component; the message text does.
            if (s == "Upgrade available" ||
                s == "Upgrade available for Exchange Component")
            {
                return CanInstallAVFeatureStatus.CanUpgrade;
            }

            // The application conflict text begins with "Application Conflict" and contains file
            // details, so no equality test above matches it and it ends up here. Any new or
            // reworded text in CanInstallAVFeatureMessage would land here too unless a matching
            // branch is added.
            return CanInstallAVFeatureStatus.ConflictFound;
        }

        public virtual string CanInstallAVFeatureMessage(
            Agent agent)
        {
            // Fetched on every call, even when the OS check below returns first. It is
            // dereferenced only when the agent's version is above zero.
            SiteParams siteParams = SiteParamsRepository.FindFirst();

            // The AVFeature is looked up by the agent's own Id and may be null; the upgrade checks
            // below guard for that.
            AVFeature feature = Repository<AVFeature>.Get(agent.Id);

            // Checks run in a fixed order and the first match wins: OS, agent version, Exchange
            // upgrade, plain upgrade, then conflicting applications. An unsupported OS therefore
            // hides every other reason.
            if (!IsSupportedOs(agent))
            {
                return "OS not supported";
            }

            // for ICAVS, agent version should be at least 6.4, and version earlier than agent version 9.0 should be updated for agent
            if (agent.Settings.Version > 0 &&
                ((siteParams.VSAversion < 5090000 && agent.Settings.Version < 5010000) ||
                (siteParams.VSAversion >= 5090000 && agent.Settings.Version < 5090000)))
            {
                // An agent version of 0 or below skips this check. Example: with site VSAversion
                // 5000000 the agent needs at least 5010000, so agent 5005000 gets this text. With
                // site VSAversion 5090000 or more the agent needs at least 5090000, so agent
                // 5010000 gets it, while 5090000 passes.
                return "Requires Agent Update" ;
            }

            // Installing AV: no verification against Exchange version
            if (feature != null && feature.InstallStatus == InstallStatusType.Installed && agent.Settings.ExchangeInstalled && feature.Exchange.InstallStatus == InstallStatusType.Installed && !String.IsNullOrEmpty(feature.AVClientVersion)  &&
                feature.AVClientVersion.StartsWith("9"))
            {
                // Needs a feature record marked Installed, an agent reporting Exchange, an
                // installed Exchange part on the feature, and an AVClientVersion whose text begins
                // with "9", for example "9.0.2". It is tested before the plain upgrade, so agents
                // matching both get this text.
                return "Upgrade available for Exchange Component";
            }

            // Installing AV: no verification against Exchange version
            if (feature != null && agent.Antivirus.InstallStatus == InstallStatusType.Installed && !String.IsNullOrEmpty(feature.AVClientVersion) && feature.AVClientVersion.StartsWith("9"))
            {
                // Unlike the Exchange branch, this one reads the install status from
                // agent.Antivirus rather than from the feature record, while the client version
                // still comes from the feature.
                return "Upgrade available";
            }

            // Security applications are scanned in the agent's list order, and only the first
            // match is reported.
            foreach (Application app in agent.SecurityApplications)
            {
                // The comparisons bind before the | operator, so this reads as LastAudit and
                // (ProductType 0 or 1); the | evaluates both comparisons. Example: Manufacturer
                // "Acme", ExecutableName "scan.exe", Version "2.0" gives "Application Conflict
                // (file 'Acme\scan.exe version:2.0')".
                if (app.LastAudit && app.ProductType == 0 | app.ProductType == 1)
                {
                    return string.Format("Application Conflict (file '{0}\\{1} version:{2}')", app.Manufacturer, app.ExecutableName, app.Version);
                }
            }

            // An empty string means no obstacle, which GetCanInstallAVFeatureStatus maps to
            // CanInstall.
            return "";
        }

        /// <summary>
        /// OS evaluation only occurs for Workstations (OS=WIN).
        /// </summary>
        /// <param name="agent"></param>
        /// <returns></returns>
        public virtual bool IsSupportedOs(Agent agent)
        {
            // The result depends only on IsWin32; no version or edition is examined.
            return agent.SystemInfo.IsWin32;
        }

        /// <summary> 
        /// For all OS's that ICAV supports.
        /// </summary>
        /// <param name="agent"></param>
        /// <returns></returns>
        public virtual bool IsRequiredServicePackLevel(Agent agent)
        {
            // Returns true for every agent without reading anything from it.
            return true;
        }

        public virtual string ConflictingAppsCSV
        {
            get
            {
                // Builds a list of quoted, lower-cased executable names, each followed by a comma.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (AVConflictingApp App in this.ConflictingApps)
                    sb.Append(string.Format("'{0}',", App.ExecutableName.ToLower()));

                // Drops the trailing comma. Example: "Foo.EXE" and "bar.exe" give
                // 'foo.exe','bar.exe', in the set's enumeration order. An empty set gives an empty
                // string, and the guard avoids removing from an empty builder.
                if (ConflictingApps.Count > 0)
                    sb.Remove(sb.Length - 1, 1);
                //debug string:
                log.Info(sb.ToString());
                // The string is logged at Info on every read before being returned.
                return sb.ToString();
            }
        }

        /// <summary>
        /// Kept apart from AvailableSeatLicenses; NextAvailableSeatLicense does not consult this
        /// list.
        /// </summary>
        private IList<SeatLicense> _FloatingSeatLicenses = new List<SeatLicense>();

        /// <summary>
        /// AVM - 57132: Kav Management > KAV Antivirus should display License Used for For Workstation, Server and Expired License respectively
        /// </summary>
        public virtual int LicenseUsedCount
        {
            get { return _LicenseUsedCount; }
            set { _LicenseUsedCount = value; }
        }

        public virtual DateTime? LicenseSyncTime
        {
            get { return _LicenseSyncTime; }
            set { _LicenseSyncTime = value; }
        }

        public virtual DateTime? ExchangeLicSynchTime
        {
            get { return _ExchangeLicSynchTime; }
            set { _ExchangeLicSynchTime = value; }
        }

        /// <summary>
        /// A set, so an app equal to one already present is not added twice, and enumeration order
        /// is not the order of insertion.
        /// </summary>
        private Iesi.Collections.Generic.ISet<AVConflictingApp> _ConflictingApps =
            new Iesi.Collections.Generic.HashedSet<AVConflictingApp>();

        public virtual string SignatureHash
        {
            get { return _SignatureHash; }
            set { _SignatureHash = value; }
        }
        public virtual int UpdatesPerHour
        {
            get { return _UpdatesPerHour; }
            set { _UpdatesPerHour = value; }
        }
        public virtual string UpdateURL
        {
            get { return _UpdateURL; }
            set { _UpdateURL = value; }
        }

        public virtual IList<SeatLicense> FloatingSeatLicenses
        {
            get { return _FloatingSeatLicenses; }
            set { _FloatingSeatLicenses = value; }
        }

        public virtual Iesi.Collections.Generic.ISet<AVConflictingApp> ConflictingApps
        {
            get { return _ConflictingApps; }
            set { _ConflictingApps = value; }
        }

        /// <summary>
        /// Backed by _InstallCommandLine; it does not fall back to DefaultInstallCommandArgs when
        /// unset.
        /// </summary>
        [Obsolete]
        public virtual string InstallCommandArgs
        {
            get { return _InstallCommandLine; }
            set { _InstallCommandLine = value; }
        }
        [Obsolete]
        public virtual string DefaultInstallCommandArgs
        {
            get
            {
                // A fixed string that does not depend on any field and is unaffected by
                // InstallCommandArgs.
                return "/DISABLE_SCAN /HIDE /KILL_PROCESS_IF_NEEDED /NOAVGTOOLBAR /ADD_FEATURE fea_AVG_Office_2000_plugin /ADD_FEATURE fea_AVG_EmailPlugins " +
                    "/REMOVE_FEATURE fea_AVG_Antispam /REMOVE_FEATURE fea_AVG_LinkScanner /REMOVE_FEATURE fea_AVG_SafeSurf /REMOVE_FEATURE fea_AVG_HttpScanner " +
                    "/REMOVE_FEATURE fea_AVG_SafeSearch /ADD_FEATURE fea_AVG_SystemTools /ADD_FEATURE fea_AVG_ShellExtension";
            }
        }

        public virtual string SignatureVersion
        {
            get
            {
                return _SignatureVersion;
            }

            set
            {
                _SignatureVersion = value;
            }
        }

        /// <summary>
        /// Failed and DownloadFailure share value 3, and Downloaded is pinned to 5, so no member
        /// has value 4.
        /// </summary>
        public enum InstallDownloadStatus
        {
            Downloading,
            Waiting,
            Completed,
            Failed,
            DownloadFailure = Failed,
            Downloaded = 5,
        };

        public virtual string Version
        {
            get
            {
                // A StringBuilder built from a null SignatureVersion is empty, so an unset
                // signature gives "271.1.1/".
                System.Text.StringBuilder versionString = new System.Text.StringBuilder(SignatureVersion);

                const string engineVersion = "271.1.1";
                // Example: SignatureVersion "4567" gives "271.1.1/4567"; the engine part is the
                // same for every instance.
                return string.Format("{0}/{1}", engineVersion, versionString);
            }
        }

        public virtual long MailboxDaysUsed
        {
            get
            {
                return _MailboxDaysUsed;
            }
            set
            {
                _MailboxDaysUsed = value;
            }
        }

        public virtual int MailboxesProtected
        {
            get
            {
                return _MailboxesProtected;
            }
            set
            {
                _MailboxesProtected = value;
            }
        }

        public virtual DateTime? ProcessBatchLastCompletedAt
        {
            get
            {
                return _ProcessBatchLastCompletedAt;
            }
            set
            {
                _ProcessBatchLastCompletedAt = value;
            }
        }

        public virtual DateTime? CheckForUpdatesLastCompletedAt
        {
            get
            {
                return _CheckForUpdatesLastCompletedAt;
            }
            set
            {
                _CheckForUpdatesLastCompletedAt = value;
            }
        }

        public virtual string LatestMajorClientVersion
        {
            get
            {
                // A null value is replaced with "2012" on read and kept, so assigning null makes
                // the next read return "2012" again.
                if (_LatestMajorClientVersion == null) { _LatestMajorClientVersion = "2012"; }
                return _LatestMajorClientVersion;
            }
            set
            {
                _LatestMajorClientVersion = value;
            }
        }
        /// <summary>
        /// Evaluation is 0 and Permanent is 1. The two TELSAVIA names are aliases of those values
        /// and compare equal to them.
        /// </summary>
        public enum TELSAVIALicenseType
        {
            Evaluation,
            Permanent,
            TELSAVIAEvaluation = Evaluation,
            TELSAVIAStandard = Permanent,
        }


        private string _AVGInstallerVersion;
        private string _AVGX64InstallerVersion;
        private string _DownloadingAVGInstallerVersion;
        private string _DownloadingAVGX64InstallerVersion;
        /// <summary>
        /// The download status fields default to value 0, so a status never assigned reads as
        /// Downloading. The same holds for the Exchange and x64 statuses below.
        /// </summary>
        private InstallDownloadStatus _InstallerDownloadStatus;
        private DateTime? _InstallerDownloadTimeStamp;
        private InstallDownloadStatus _ExchangeInstallerDownloadStatus;
        private DateTime? _ExchangeInstallerDownloadTimeStamp;
        private InstallDownloadStatus _InstallerX64DownloadStatus;
        private DateTime? _InstallerX64DownloadTimeStamp;
        private InstallDownloadStatus _ExchangeX64InstallerDownloadStatus;
        private DateTime? _ExchangeX64InstallerDownloadTimeStamp;
        /// <summary>
        /// Defaults to value 0, which is Evaluation, until assigned.
        /// </summary>
        private TELSAVIALicenseType _TELSAVIALicenseType;

        public virtual TELSAVIALicenseType LicenseType
        {
            get
            {
                return _TELSAVIALicenseType;
            }
            set
            {
                _TELSAVIALicenseType = value;
            }
        }

        public virtual string AVGInstallerVersion
        {
            get
            {
                return _AVGInstallerVersion;
            }
            set
            {
                _AVGInstallerVersion = value;
            }
        }
        public virtual string AVGX64InstallerVersion
        {
            get
            {
                return _AVGX64InstallerVersion;
            }
            set
            {
                _AVGX64InstallerVersion = value;
            }
        }

        /// <summary>
        /// The version being downloaded is held apart from AVGInstallerVersion, so an in-progress
        /// download does not replace the recorded installer version.
        /// </summary>
        public virtual string DownloadingAVGInstallerVersion
        {
            get
            {
                return _DownloadingAVGInstallerVersion;
            }
            set
            {
                _DownloadingAVGInstallerVersion = value;
            }
        }
        public virtual string DownloadingAVGX64InstallerVersion
        {
            get
            {
                return _DownloadingAVGX64InstallerVersion;
            }
            set
            {
                _DownloadingAVGX64InstallerVersion = value;
            }
        }

        public virtual InstallDownloadStatus InstallerDownloadStatus
        {
            get
            {
                return _InstallerDownloadStatus;
            }
            set
            {
                _InstallerDownloadStatus = value;
            }
        }

        public virtual DateTime? InstallerDownloadTimeStamp
        {
            get
            {
                return _InstallerDownloadTimeStamp;
            }
            set
            {
                _InstallerDownloadTimeStamp = value;
            }
        }
        public virtual DateTime? ExchangeInstallerDownloadTimeStamp
        {
            get
            {
                return _ExchangeInstallerDownloadTimeStamp;
            }
            set
            {
                _ExchangeInstallerDownloadTimeStamp = value;
            }
        }

        public virtual InstallDownloadStatus ExchangeInstallerDownloadStatus
        {
            get
            {
                return _ExchangeInstallerDownloadStatus;
            }
            set
            {
                _ExchangeInstallerDownloadStatus = value;
            }
        }

        public virtual InstallDownloadStatus InstallerX64DownloadStatus
        {
            get
            {
                return _InstallerX64DownloadStatus;
            }
            set
            {
                _InstallerX64DownloadStatus = value;
            }
        }

        public virtual DateTime? InstallerX64DownloadTimeStamp
        {
            get
            {
                return _InstallerX64DownloadTimeStamp;
            }
            set
            {
                _InstallerX64DownloadTimeStamp = value;
            }
        }
        public virtual DateTime? ExchangeX64InstallerDownloadTimeStamp
        {
            get
            {
                return _ExchangeX64InstallerDownloadTimeStamp;
            }
            set
            {
                _ExchangeX64InstallerDownloadTimeStamp = value;
            }
        }

        public virtual InstallDownloadStatus ExchangeX64InstallerDownloadStatus
        {
            get
            {
                return _ExchangeX64InstallerDownloadStatus;
            }
            set
            {
                _ExchangeX64InstallerDownloadStatus = value;
            }
        }

        private long _APIVersionNumber;

        public virtual long APIVersionNumber
        {
            get
            {
                return _APIVersionNumber;
            }
            set
            {
                _APIVersionNumber = value;
            }
        }

        private IRepository<SiteParams> _SiteParamsRepository;
        public virtual IRepository<SiteParams> SiteParamsRepository
        {
            get
            {
                // Resolved from OldIoC on first read and cached. Assigning a repository through
                // the setter beforehand means OldIoC is never consulted.
                if (_SiteParamsRepository == null)
                {
                    _SiteParamsRepository = OldIoC.Resolve<IRepository<SiteParams>>();
                }
                return _SiteParamsRepository;
            }
            set
            {
                _SiteParamsRepository = value;
            }
        }


        /// <summary>
        /// Both flags start false and are only stored here; no logic in this class reads them.
        /// </summary>
        private bool _CheckForConflictApps = false;
        public virtual bool CheckForConflictApps
        {
            get { return _CheckForConflictApps; }
            set { _CheckForConflictApps = value; }
        }

        private bool _CheckForNewInstaller = false;
        public virtual bool CheckForNewInstaller
        {
            get { return _CheckForNewInstaller; }
            set { _CheckForNewInstaller = value; }
        }
    }
}
