using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Iesi.Collections.Generic;
using Pridavex.CoreFacilities;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Model.Session;
using Pridavex.Utilities;
using log4net;
using NHibernate.Mapping;

namespace Pridavex.Model.Antivirus
{
	/// <summary>
	/// The Antivirus feature, which is enabled on agents with the AntivirusManaged = true
	/// </summary>
	/// <remarks>When persisted, this value is saved as part of the agent record and cannot be retrieved independently.</remarks>
	/// <sample>
	/// agent.Antivirus.Installer.InstallProgress.AsPercentage;
	/// </sample>
	public class AVFeature : AgentFeature
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(AVFeature));

		private decimal _agentguid;
		private string _APIVersion;
		private string _AVClientVersion;
		private AVManager _AVManager;
		private Progress _ConfigurationProgress;
		private ExchangeComponent _Exchange;
		private AVScan _FullScan;
		private string _PridavexAVVersion;
		private Job _LanServerJob;
		private DateTime? _LastDistributionTime;
		private DateTime? _LicenseExpirationDate;
		private DateTime? _LastScan;
		private LicenseManager _LicenseManager;
		private string _LicenseNumber;
		private AVProfile _LoadedProfile;
		private int _LoadedProfileVersion;
		private AVLogSettings _LogSettings;
		private DateTime? _MarkedForThreatProcessingTimestamp;
		private AVProfile _Profile;
		private bool _PromptUserBeforeInstall;
		private MonitorStatusType _ProtectionStatus;
		private bool _RebootNeeded;
		private DateTime? _SignaturePublishTime;
		private string _SignatureVersion;
		private long _SignatureVersionNumber;
		private User _InstalledBy;
		private User _InstallStartedBy;
		private DateTime? _InstalledOn;
		private bool _IsActivated;
		private bool _EnableFileMonitor;
		private MonitorStatusType _FileMonitorStatus;
		private Progress _EnableDisableFileMonitorProgress;
		private bool _EnableMailMonitor;
		private MonitorStatusType _MailMonitorStatus;
		private Progress _EnableDisableMailMonitorProgress;
		private bool _EnableLinkScanner;
		private MonitorStatusType _LinkScannerStatus;
		private Progress _EnableDisableLinkScannerProgress;
		private bool _EnableWebShield;
		private MonitorStatusType _WebShieldStatus;
		private Progress _EnableDisableWebShieldProgress;
		private IRepository<Script> _ScriptRepository;
		private Progress _VaultSyncProgress;
		private Progress _EmptyVaultProgress;
		private int _ActiveThreatCount;
		private int _QuarantineThreatCount;
		private UpdaterComponent _Updater;
		private InstallerComponent _Installer;
		private IList<AVHistoricalThreat> _HistoricalThreats;
		private long _APIVersionNumber;
		private bool _AutoExtendLicense;
		private bool _UpdatesEnabled;
		private int _NotifyExpireDays;
		private bool _NotifyEnabled;
		private string _NotifyEmail;
		private User _UpgradedBy;
		private User _UpgradeStartedBy;
		private DateTime? _UpgradedOn;
		private string _GeneratedInstallString;
		private string _GeneratedInstallString_Exchange;
		private bool _ProfilePasswordEnabled;
		private string _ProfilePassword;

		private IList<AVAlarmSetAssignment> _AlarmSets = new List<AVAlarmSetAssignment>();
		private bool _EnableLogCollection = true;
		private IList<AVClientEvent> _Logs = new List<AVClientEvent>();
		private IDictionary<string, AVThreat> _Threats = new Dictionary<string, AVThreat>();
		private IDictionary<string, Job> _ProxiedJobs = new Dictionary<string, Job>();
		private InstallOptionsComponent _InstallOptions = new InstallOptionsComponent();

		/// <summary>
		/// Constructor - no longer required, but maintained
		/// </summary>
		public AVFeature()
		{
			_ConfigurationProgress = new Progress();
			_EnableDisableFileMonitorProgress = new Progress();
			_EnableDisableMailMonitorProgress = new Progress();
			_LicenseManager = new LicenseManager(this);
			_Exchange = new ExchangeComponent(this);
			_VaultSyncProgress = new Progress();
			_EmptyVaultProgress = new Progress();
			_Updater = new UpdaterComponent(this);
			_Installer = new InstallerComponent(this);
			_HistoricalThreats = new List<AVHistoricalThreat>();

			// New features start activated and with updates enabled.
			_UpdatesEnabled = true;
			_IsActivated = true;
		}

		/// <summary>
		/// Constructor used by AVManager to initalize the default AVFeature used by AVManager to build out features
		/// </summary>
		/// <param name="avManager">AVManager that will own the newly instantiated default AVFeature</param>
		public AVFeature( AVManager avManager )
			: this()
		{
			AVManager = avManager;
			// The default profile comes from the owning manager, so AVManager has to be set just
			// before this.
			_Profile = AVManager.DefaultProfile;
			// The LicenseManager is built again here even though the chained constructor made one.
			_LicenseManager = new LicenseManager( this );
		}

		/// <summary>
		/// Constructor used by AVManager to initalize the default AVFeature used by AVManager to build out features
		/// </summary>
		/// <param name="avManager">AVManager that will own the newly instantiated default AVFeature</param>
		public AVFeature( AVManager avManager, decimal partitionId )
			: this()
		{
			AVManager = avManager;
			AVPartnerManager mgr = Repository<AVPartnerManager>.Get( partitionId );
			// The default profile comes from the partner manager of this partition, not from
			// avManager. A missing partition record makes mgr null and this line throws.
			_Profile = mgr.DefaultProfile;
			_LicenseManager = new LicenseManager( this );
		}

		/// <summary>
		/// Constructor used by Agent to create a new default AVFeature
		/// </summary>
		/// <param name="agent"></param>
		/// <remarks>This constructor is required by the agent logic to initialize new instances of the feature</remarks>
		public AVFeature( Agent agent ) : this()
		{
			Agent = agent;
		}

		/// <summary>
		/// When true; this means that Antivirus features have been enabled on the Agent. To disable,
		/// set this flag to false.
		/// </summary>
		public virtual bool IsActivated
		{
			get { return _IsActivated; }
			protected set { _IsActivated = value; }
		}

		/// <summary>
		/// True when the password for the TELSAVIA GUI is enabled. This property is NOT serialized. 
		/// Getting or setting does not require as agent round trip.
		/// </summary>
		public virtual bool ProfilePasswordEnabled
		{
			get { return _ProfilePasswordEnabled; }
			set { _ProfilePasswordEnabled = value; }
		}

		/// <summary>
		/// The TELSAVIA administrator password. This property is NOT encrypted nor
		/// serialized.  Getting or setting does not require as agent round trip.
		/// </summary>
		public virtual string ProfilePassword
		{
			get { return _ProfilePassword; }
			set { _ProfilePassword = value; }
		}

		/// <summary>
		/// Gets the component that handles antivirus updates for this Agent
		/// </summary>
		public virtual UpdaterComponent Updater
		{
			get { return _Updater; }
			protected set {_Updater = value; }
		}

		/// <summary>
		/// Gets or sets the component that handles antivirus installs for this Agent
		/// </summary>
		public virtual InstallerComponent Installer
		{
			get { return _Installer; }
			set { _Installer = value; }
		}

		public virtual AVLogSettings LogSettings
		{
			get
			{
				// Created lazily, so the getter never returns null even when the stored value is
				// missing.
				if (_LogSettings == null)
				{
					_LogSettings = new AVLogSettings();
				}
				return _LogSettings;
			}
			set { _LogSettings = value; }
		}

		public virtual string AVClientVersion
		{
			get { return _AVClientVersion; }
			set { _AVClientVersion = value; }
		}

		public virtual string APIVersion
		{
			get { return _APIVersion; }
			set { _APIVersion = value; }
		}

		public virtual string PridavexAVVersion
		{
			get { return _PridavexAVVersion; }
			set { _PridavexAVVersion = value; }
		}

		public virtual DateTime? LastScan
		{
			get { return _LastScan; }
			set { _LastScan = value; }
		}

		public virtual DateTime? SignaturePublishTime
		{
			get { return _SignaturePublishTime; }
			set { _SignaturePublishTime = value; }
		}

		/// <summary>
		/// Gets the seat licenses assigned to this Agent
		/// </summary>
		public virtual IList<SeatLicense> SeatLicenses
		{
			get { return _LicenseManager.SeatLicenses; }
			set { _LicenseManager.SeatLicenses = value;}
		}

		/// <summary>
		/// Gets the ticket number used to identify this recent activiation license issued for antivirus
		/// </summary>
		public virtual string LicenseNumber
		{
			get { return _LicenseNumber; }
			set { _LicenseNumber = value; }
		}

		/// <summary>
		/// Gets the expiration date for the license
		/// </summary>
		public virtual DateTime? LicenseExpirationDate
		{
			get { return _LicenseExpirationDate; }
			set { _LicenseExpirationDate = value; }
		}

		/// <summary>
		/// Gets the last execution time of the License Check and Distribution scripts
		/// The Antivirus profile settings to activation is carried out at this time
		/// </summary>
		public virtual DateTime? LastDistributionTime
		{
			get { return _LastDistributionTime; }
			set { _LastDistributionTime = value; }
		}


		/// <summary>
		/// Gets if the agent should have background scanning on.
		/// </summary>
		public virtual bool EnableFileMonitor
		{
			get { return _EnableFileMonitor; }
			set { _EnableFileMonitor = value; }
		}

		/// <summary>
		/// Contains the current state of the protection subsystem which is made up of 
		/// the Link Scanner, File Monitor, and MailBox Monitor.
		/// </summary>
		public virtual MonitorStatusType ProtectionStatus
		{
			get { return _ProtectionStatus; }
			set { _ProtectionStatus = value; }
		}

		/// <summary>
		/// Contains the current state of the File Monitor sub system.
		/// </summary>
		public virtual MonitorStatusType FileMonitorStatus
		{
			get { return _FileMonitorStatus; }
			set { _FileMonitorStatus = value; }
		}

		/// <summary>
		/// Contains the current state of the Mail Monitor sub system.
		/// </summary>
		public virtual MonitorStatusType MailMonitorStatus
		{
			get { return _MailMonitorStatus; }
			set { _MailMonitorStatus = value; }
		}

		/// <summary>
		/// True if the link scanner feature will be enabled on the agent.
		/// </summary>
		public virtual bool EnableLinkScanner
		{
			get { return _EnableLinkScanner; }
			set { _EnableLinkScanner = value; }
		}

		/// <summary>
		/// True if the web shield feature will be enabled on the agent.
		/// </summary>
		public virtual bool EnableWebShield
		{
			get { return _EnableWebShield; }
			set { _EnableWebShield = value; }
		}

		/// <summary>
		/// Contains the current state of the Link Scanner sub system.
		/// </summary>
		public virtual MonitorStatusType LinkScannerStatus
		{
			get { return _LinkScannerStatus; }
			set { _LinkScannerStatus = value; }
		}

		/// <summary>
		/// Contains the current state of the Web Shield sub system.
		/// </summary>
		public virtual MonitorStatusType WebShieldStatus
		{
			get { return _WebShieldStatus; }
			set { _WebShieldStatus = value; }
		}

		/// <summary>
		/// Contains the tracked progress information for enable/disable
		/// Link Scanner.
		/// </summary>
		public virtual Progress EnableDisableLinkScannerProgress
		{
			get
			{
				// Created lazily, since the parameterless constructor does not create this
				// progress.
				if(_EnableDisableLinkScannerProgress == null )
				{
					_EnableDisableLinkScannerProgress = new Progress();
				}
				return _EnableDisableLinkScannerProgress;
			}
			set { _EnableDisableLinkScannerProgress = value; }
		}

		/// <summary>
		/// Contains the tracked progress information for enable/disable
		/// Web Shield.
		/// </summary>
		public virtual Progress EnableDisableWebShieldProgress
		{
			get
			{
				if (_EnableDisableWebShieldProgress == null)
				{
					_EnableDisableWebShieldProgress = new Progress();
				}
				return _EnableDisableWebShieldProgress;
			}
			set { _EnableDisableWebShieldProgress = value; }
		}

		/// <summary>
		/// Setting this true will notify the agent if possible.  Status may come back otherwise.
		/// </summary>
		public virtual bool RebootNeeded
		{
			get { return _RebootNeeded; }
			set { _RebootNeeded = value; }
		}

		/// <summary>
		/// A collection of threats detected that are yet to be resolved
		/// </summary>
		public virtual IDictionary<string, AVThreat> Threats
		{
			get { return _Threats; }
			set { _Threats = value; }
		}

		/// <summary>
		/// A collection of threats that have been removed from the active threats
		/// </summary>
		public virtual IList<AVHistoricalThreat> HistoricalThreats
		{
			get { return _HistoricalThreats; }
			set { _HistoricalThreats = value; }
		}

		/// <summary>
		/// A collection of the most recent log events from the agent
		/// </summary>
		protected virtual IList<AVClientEvent> Events
		{
			get { return _Logs; }
			set { _Logs = value; }
		}


		public virtual AVProfile Profile
		{
			get { return _Profile; }
			set { _Profile = value; }
		}

		public virtual DateTime? InstalledOn
		{
			get { return _InstalledOn; }
			set { _InstalledOn = value; }
		}

		public virtual DateTime? UpgradedOn
		{
			get { return _UpgradedOn; }
			set { _UpgradedOn = value; }
		}

		/// <summary>
		/// A collection of all jobs directed towards the av feature.
		/// </summary>
		public virtual IDictionary<int, Job> AVJobs
		{
			// These are the agent's whole job table, shared with other features, so keys set here
			// may collide with jobs scheduled elsewhere.
			get { return Agent.Jobs; }
		}

		/// <summary>
		/// Tracks the progress of the vault sync operation.
		/// </summary>
		public virtual Progress VaultSyncProgress
		{
			get { return _VaultSyncProgress; }
			set { _VaultSyncProgress = value; }
		}

		/// <summary>
		/// Tracks the progress of the empty vault operation.
		/// </summary>
		public virtual Progress EmptyVaultProgress
		{
			get { return _EmptyVaultProgress; }
			set { _EmptyVaultProgress = value; }
		}

		/// <summary>
		/// A collection of install settings to be used when installing/Upgrading
		/// </summary>
		public virtual InstallOptionsComponent InstallOptions
		{
			get { return _InstallOptions; }
			set { _InstallOptions = value; }
		}

		public virtual long APIVersionNumber
		{
			get { return _APIVersionNumber; }
			set { _APIVersionNumber = value; }
		}

		/// <summary>
		/// Setting this true means that TELSAVIA will auto extend license.
		/// </summary>
		public virtual bool AutoExtendLicense
		{
			get { return _AutoExtendLicense; }
			set { _AutoExtendLicense = value; }
		}

		/// <summary>
		/// Setting this true means that antivirus updates will be enabled.
		/// </summary>
		public virtual bool UpdatesEnabled
		{
			get { return _UpdatesEnabled; }
			set { _UpdatesEnabled = value; }
		}

		/// <summary>
		/// Gets or sets the scheduled client job for the endpoint
		/// </summary>
		/// <remarks>Only one client job at a time can be scheduled for an endpoint.</remarks>
		public virtual Job ScheduledClientJob
		{
			get
			{
				// The first key found wins, in this fixed order, so when several client jobs exist
				// at once the earlier ids hide the later ones. Reordering these checks changes
				// which job callers see and update.
				if (AVJobs.ContainsKey(1202))
				{
					return AVJobs[1202];
				}
				if (AVJobs.ContainsKey(1210))
				{
					return AVJobs[1210];
				}
				if (AVJobs.ContainsKey(1208))
				{
					return AVJobs[1208];
				}
				if (AVJobs.ContainsKey(1204))
				{
					return AVJobs[1204];
				}
				if (AVJobs.ContainsKey(1201))
				{
					return AVJobs[1201];
				}
				if (AVJobs.ContainsKey(282)) // Reboot
				{
					return AVJobs[282];
				}
				if(AVJobs.ContainsKey(1247)) // Uninstall Cancel job
				{
					return AVJobs[1247];
				}
				if(AVJobs.ContainsKey(1244)) // Uninstall Pause job
				{
					return AVJobs[1244];
				}
                if (AVJobs.ContainsKey(1241)) // Uninstall job
				{
					return AVJobs[1241];
				}
				if(AVJobs.ContainsKey(1216)) // Install Pause job
				{
					return AVJobs[1216];
				}
                if (AVJobs.ContainsKey(1217)) // Install Cancel job
				{
					return AVJobs[1217];
				}
				if (AVJobs.ContainsKey(1236)) // Start job
				{
					return AVJobs[1236];
				}
				return null;
			}
			set 
			{
				if (value == null )
				{
					// The key removed is the script id of whichever job the getter finds first.
					// With no scheduled client job this is (int)AVScript.Minimum.
					AVJobs.Remove((int)ScheduledClientScriptType);
				}
				else 
				{
					// Extended to include Install(disable background scanning)/Uninstall(get rid of proxy controls for lan ) for future options
                    if (value.Script.Id != 1210 // Update
                        && value.Script.Id != 1202 // Smart
						&& value.Script.Id != 1201 // Full
                        && value.Script.Id != 1204 // Uninstall(Single install type)
                        && value.Script.Id != 1205 // Uninstall on Pridavex Admin list
						&& value.Script.Id != 282 // Reboot
						&& value.Script.Id != 297 // BackgroundScanEnable
						&& value.Script.Id != 302 // LinkScannerEnable
						&& value.Script.Id != 318 // LinkScannerDisable
						&& value.Script.Id != 1206 // Uninstall(Multi-install type, pridavex Admin list)
						&& value.Script.Id != 313  // B.Scanning disable
                        && value.Script.Id != 1247 // Uninstall Cancel job
                        && value.Script.Id != 1201 // Full Install(Single install type)
                        && value.Script.Id != 1204 // Uninstall on Endpoint list
                        && value.Script.Id != 1205 // Uninstall on Pridavex Admin list
                        && value.Script.Id != 1216 // Install Pause
                        && value.Script.Id != 1217 // Install Cancel
                        && value.Script.Id != 1215 // Install on Pridavex Admin list
                        && value.Script.Id != 1241 // Uninstall on endpoint list
                        && value.Script.Id != 1244 // Uninstall pause
                        && value.Script.Id != 1236 // Agent On job
                        && value.Script.Id != 1224 // ClearAVClientLog.cmd
                        && value.Script.Id != 1246 // AVCPause.vbs
                        && value.Script.Id != 1237 // Smart Install on endpoint list
                        && value.Script.Id != 1210 // Update Definitions (proxied)
                        && value.Script.Id != 1208 // Recent Update Definitions (proxied)
                        && value.Script.Id != 1236 // Start (proxied)
                        && value.Script.Id != 1248) // On (proxied)
					{
						throw new ArgumentException(string.Format( "Script ID {0} not allowed--only av remove or install scripts supported",value.Script.Id));
					}

                    // With an existing client job its settings are overwritten in place, and the
                    // new job object is not stored. That job's script id is kept, so the passed
                    // job's script type is lost when the ids differ.
                    if (ScheduledClientJob != null)
                    {
                        ScheduledClientJob.CopySettingsFrom(value);
                    }
                    else
                    {
                        // Only reached when none of the getter's ids is present. A job with an
                        // allowed id the getter never looks for, such as 297 or 1230-range
                        // toggles, is stored here but never returned, and a later set will add yet
                        // another entry.
                        AVJobs[value.Script.Id] = value;
                    }
                }
			}
		}

		/// <summary>
		/// Gets the script type of the currently scheduled client job on the endpoint. If no scheduled client job is found,
		/// <see cref="AVScript.Minimum" /> is returned!
		/// </summary>
		public virtual AVScript ScheduledClientScriptType
		{
			get
			{
				// Any job without a script also yields AVScript.Minimum.
				if (ScheduledClientJob == null || ScheduledClientJob.Script == null)
				{
					return AVScript.Minimum;
				}
				else
				{
					return (AVScript) ScheduledClientJob.Script.Id;
				}
			}
		}

		/// <summary>
		/// Gets or sets the scheduled scan job for the endpoint
		/// </summary>
		/// <remarks>Only one full scan job at a time can be scheduled for an endpoint.  Only job types
		/// FullScan, FullScanImmediate, and CancelFullScan are supported by an endpoint</remarks>
		public virtual Job ScheduledScanJob
		{
			get
			{
				if (AVJobs.ContainsKey(1222))
				{
					return AVJobs[1222];
				}
				if (AVJobs.ContainsKey(1220))
				{
					return AVJobs[1220];
				}
				if (AVJobs.ContainsKey(1221))
				{
					return AVJobs[1221];
				}
				return null;
			}
			set
			{
				if (value == null)
				{
					// Clearing removes 1220 and 1222 but leaves any 1221 job, and the getter will
					// still return that job afterwards.
					AVJobs.Remove(1220);
					AVJobs.Remove(1222);
				}
				else if (value.Script.Id != 1220
					&& value.Script.Id != 1221
					&& value.Script.Id != 1222)
				{
					throw new ArgumentException(string.Format("Script ID {0} not allowed--only FullScan, FullScanImmediate, and CancelFullScan supported", value.Script.Id));
				}
				else if (ScheduledScanJob != null && value.Script.Id != 1222) 
				{
					ScheduledScanJob.CopySettingsFrom(value);
				} 
				else if (AVJobs.ContainsKey(value.Script.Id))
				{
					// Reached for 1222 when a 1222 entry already exists. The getter also returns
					// 1222 first, so the settings land on that same entry.
					ScheduledScanJob.CopySettingsFrom(value);
				}
				else
				{
					AVJobs.Add(value.Script.Id, value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the job that will enable/disable file monitoring
		/// </summary>
		public virtual Job ScheduledFileEnableDisableJob
		{
			get
			{
				if( AVJobs.ContainsKey(1225) )
				{
					return AVJobs[1225];
				}
				return null;
			}
			set
			{
				if( value == null )
				{
					AVJobs.Remove(1225);
				}
				else if( value.Script.Id != 1225)
				{
					throw new ArgumentException(string.Format("Script ID {0} not allowed--only EnableDisableFileMonitor supported", value.Script.Id));
				}
				else if (ScheduledFileEnableDisableJob != null)
				{
					ScheduledFileEnableDisableJob.CopySettingsFrom(value);
				}
				else
				{
					AVJobs.Add( value.Script.Id, value );
				}
			}
		}
		/// <summary>
		/// Gets or sets the job that will enable/disable mail monitoring
		/// </summary>
		public virtual Job ScheduledMailEnableDisableJob
		{
			get
			{
				if( AVJobs.ContainsKey(1228) )
				{
					return AVJobs[1228];
				}
				return null;
			}
			set
			{
				if( value == null )
				{
					AVJobs.Remove(1228);
				}
				else if( value.Script.Id != 1228)
				{
					throw new ArgumentException(string.Format("Script ID {0} not allowed--only EnableDisableMailMonitor supported", value.Script.Id));
				}
				else if (ScheduledMailEnableDisableJob != null)
				{
					ScheduledMailEnableDisableJob.CopySettingsFrom(value);
				}
				else
				{
					AVJobs.Add( value.Script.Id, value );
				}
			}
		}

		/// <summary>
		/// Gets or sets the job that will apply the configuration profile
		/// </summary>
		public virtual Job ScheduledConfigurationJob
		{
			get
			{
				if (AVJobs.ContainsKey(1230))
				{
					return AVJobs[1230];
				}
				return null;
			}
			set
			{
				if (value == null)
				{
					AVJobs.Remove(1230);
				}
				else if (value.Script.Id != 1230)
				{
					throw new ArgumentException(string.Format("Script ID {0} not allowed--only Configuration supported", value.Script.Id));
				}
				else if (ScheduledConfigurationJob != null)
				{
					ScheduledConfigurationJob.CopySettingsFrom(value);
				}
				else
				{
					AVJobs.Add(value.Script.Id, value);
				}
			}
		}

		/// <summary>
		/// Gets the scheduled update job for the endpoint
		/// </summary>
		/// <remarks>This job displayes in Agent Procedures as "Antivirus Definitions Update" without the path information</remarks>
		public virtual Job ScheduledUpdateJob
		{
			get
			{
                // Proxied should determine direct on lan, or not--Proxied job tracking has no knowledge of install method.
				if (ProxiedUpdateJob != null)
				{
					return ProxiedUpdateJob;
				}

				if( AVJobs.ContainsKey(1211))
				{
					return AVJobs[1211];
				}
				if (AVJobs.ContainsKey(1209))
				{
					return AVJobs[1209];
				}
				return null;
			}
			set 
			{
				//Not a publically available job, so no setting support here.
			}
		}

		/// <summary>
		/// Gets or sets the manager that owns this feature
		/// </summary>
		public virtual AVManager AVManager
		{
			get { return _AVManager; }
			set { _AVManager = value; }
		}

		/// <summary>
		/// Gets or sets last profile value sent
		/// </summary>
		public virtual AVProfile LoadedProfile
		{
			get { return _LoadedProfile; }
			set { _LoadedProfile = value; }
		}

		/// <summary>
		/// Gets or sets the script repository for client jobs
		/// </summary>
		public virtual IRepository<Script> ScriptRepository
		{
			get
			{
				if (_ScriptRepository == null)
				{
					// The repository is resolved on first use unless it was set beforehand.
					_ScriptRepository = OldIoC.Resolve<IRepository<Script>>();
				}
				return _ScriptRepository;
			}
			set { _ScriptRepository = value; }
		}

		/// <summary>
		/// Gets the notification value is true if the configuration profile sent to the endpoint matches the profile defined for the endpoint
		/// </summary>
		public virtual bool IsAssignedProfileLoaded
		{
			// No assigned profile counts as loaded. Otherwise both the id and the version sent
			// must match the assigned profile.
			get { return Profile == null || ( (LoadedProfile != null && LoadedProfile.Id == Profile.Id) && LoadedProfileVersion == Profile.Version); }
		}

		/// <summary>
		/// Gets the current status of the profile state as a status message
		/// </summary>
		public virtual string ProfileStateMessage
		{
			get {

                // Reading this message has a side effect. It moves ConfigurationProgress to
                // Scheduled whenever a configuration job exists and progress is not already
                // scheduled or running, including after a Failed state.
                if (!ConfigurationProgress.ScheduledOrInProgress && ScheduledConfigurationJob != null)
                {
                    ConfigurationProgress.ChangeStatus(ProgressStatusType.Scheduled);
                }

                if (Profile == null)
				{
					return "No profile loaded";
				}

				if ( ConfigurationProgress.Status == ProgressStatusType.Failed )
				{
                    	return string.Format("FAILED load of profile '{0}' ", Profile.Name);
				}
				else if (ConfigurationProgress.ScheduledOrInProgress) {

					if (LoadedProfile == null)
					{
						return string.Format("Profile '{0}' load pending", Profile.Name);
					}

					// An update is reported only when the same profile is loaded at a different
					// version. Any other scheduled case, including a different profile, falls
					// through to a load pending message.
					if (LoadedProfile.Id == Profile.Id && LoadedProfileVersion != Profile.Version)
					{
						return string.Format("Profile '{0}' update pending", Profile.Name);
					} 

					return string.Format("Profile '{0}' load pending", Profile.Name);
				}
				else
				{

					if (LoadedProfile != null)
					{
						return LoadedProfile.Name;
					}
					else
					{
						return Profile.Name;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the ID of the last profile version sent
		/// </summary>
		public virtual int LoadedProfileVersion
		{
			get { return _LoadedProfileVersion; }
			set { _LoadedProfileVersion = value; }
		}

		/// <summary>
		/// Gets or sets whether the antivirus profile allows prompting of user before installing TELSAVIA
		/// </summary>
		public virtual bool PromptUserBeforeInstall
		{
			get { return _PromptUserBeforeInstall; }
			set { _PromptUserBeforeInstall = value; }
		}

		/// <summary>
		/// Gets or set details of a full scan
		/// </summary>
		public virtual AVScan FullScan
		{
			get
			{
				if ( _FullScan == null )
				{
					_FullScan = new AVScan();
				}
				return _FullScan;
			}
			set { _FullScan = value; }
		}

		/// <summary>
		/// Gets and sets the client install string
		/// </summary>
		public virtual string GeneratedInstallString
		{
			get { return _GeneratedInstallString; }
			set { _GeneratedInstallString = value; }
		}

		/// <summary>
		/// Gets and sets the exchange client install string
		/// </summary>
		public virtual string GeneratedInstallString_Exchange
		{
			get { return _GeneratedInstallString_Exchange; }
			set { _GeneratedInstallString_Exchange = value; }
		}

		/// <summary>
		/// Endpoints can be proxied to perform installs, upgrades, etc on a machines in their LAN.
		/// This collection is used for agent endpoints acting as a proxy, as well as agent endpoints
		/// awaiting completion of an AV operation in a LAN (Locally sourced UpdateDefs or install/upgrade)
		/// </summary>
		public virtual IDictionary<string, Job> ProxiedJobs
		{
			get { return _ProxiedJobs; }
			protected set { _ProxiedJobs = value; }
		}

		/// <summary>
		/// Removes a proxied job.
		/// </summary>
		/// <param name="jobName">job to remove by name</param>
		protected internal virtual void RemoveProxiedJob(string jobName)
		{
			// A missing name is ignored.
			if (ProxiedJobs.ContainsKey(jobName))
			{
				ProxiedJobs.Remove(jobName);
			}
		}

		/// <summary>
		/// The job on the LAN proxy that performs the install
		/// </summary>
		public virtual Job ProxiedInstallJob
		{
			get
			{
				Job j = null;
				ProxiedJobs.TryGetValue("telsavia.laninstall",out j);
				return j;			
			}
		}

		/// <summary>
		/// The job on the LAN proxy that updates defs
		/// </summary>
		public virtual Job ProxiedUpdateJob
		{
			get
			{
				Job j = null;
				ProxiedJobs.TryGetValue("telsavia.lanupdate",out j);
				return j;
			}
		}

		/// <summary>
		///  This method sets the job on the LAN proxy that performs the install. Can add, replace(remove existing too), or remove a proxy install job.
		/// </summary>
		/// <param name="j">Job to be added, or Null if to be removed from proxied jobs.</param>
		/// <returns>Job pass-back used for tracking.</returns>
		public virtual Job SetProxiedInstallJob(Job j)
		{
			// Any existing install job is always removed first, so passing null clears it and a
			// job replaces rather than adds.
			RemoveProxiedJob("telsavia.laninstall");
			if (j != null)
			{
				ProxiedJobs["telsavia.laninstall"] = j;
			}
			return j;
		}

		/// <summary>
		/// Tracks the configuration status of the AV product
		/// </summary>
		public virtual Progress ConfigurationProgress
		{
			get { return _ConfigurationProgress; }
			set { _ConfigurationProgress = value; }
		}

		/// <summary>
		/// Contains the tracked progress information for enable/disable
		/// background scanning.
		/// </summary>
		public virtual Progress EnableDisableFileMonitorProgress
		{
			get { return _EnableDisableFileMonitorProgress; }
			set { _EnableDisableFileMonitorProgress = value; }
		}

		/// <summary>
		/// Thee signature version string returned from the agent 
		/// </summary>
		public virtual string SignatureVersion
		{
			get { return _SignatureVersion; }
			set { _SignatureVersion = value; }
		}

		/// <summary>
		/// Numeric value computed from the four parts of the signature version.
		/// </summary>
		public virtual long SignatureVersionNumber
		{

			// The getter always recomputes from SignatureVersion and never reads
			// _SignatureVersionNumber, so a value given to the setter is stored but never
			// returned.
			get
			{
				if (SignatureVersion == null) {return 0; }
				string[] parts = SignatureVersion.Trim().Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
				// Any string without exactly four non-empty dot-separated parts yields 0, the same
				// as a null version. Non-numeric parts still throw from Convert.ToInt64.
				if (parts.Length != 4) { return 0; }
				return Convert.ToInt64(parts[3]) + Convert.ToInt64(parts[2])*10000+Convert.ToInt64(parts[1])*10000*1000+Convert.ToInt64(parts[0])*10000*1000*1000;

			}
			set
			{
				_SignatureVersionNumber = value;
			}
		}

		/// <summary>
		/// Formatted signature version separates the last part with a slash.
		/// Example
		/// SignatureVersion = '1.2.3.4'
		/// FormattedSignatureVersion = '1.2.3/4'
		/// 
		/// </summary>
		public virtual string FormattedSignatureVersion
		{
			get
			{
				if( SignatureVersion == null )
				{
					return null;
				}
				// A version with no dot makes LastIndexOf return -1, and Substring(0, -1) then
				// throws ArgumentOutOfRangeException.
				return String.Format("{0}/{1}",SignatureVersion.Substring(0,SignatureVersion.LastIndexOf(".")),SignatureVersion.Substring(SignatureVersion.LastIndexOf(".")+1) );
			}
		}

		/// <summary>
		/// Gets the class that manages the licenses attached to the endpoint
		/// </summary>
		public virtual LicenseManager LicenseManager
		{
			get { return _LicenseManager; }
		}

		/// <summary>
		/// Gets and sets whether the logs are collected from the agent
		/// </summary>
		/// <remarks>When true, the logs are collectioned, otherwise not</remarks>
		public virtual bool EnableLogCollection
		{
			get { return _EnableLogCollection; }
			set { _EnableLogCollection = value; }
		}

		/// <summary>
		/// Timestamp set when the endpoint is marked for Threat Processing. When the endpoint checks in the
		/// flag is cleared and the threat processing starts.
		/// </summary>
		public virtual DateTime? MarkedForThreatProcessingTimestamp
		{
			get { return _MarkedForThreatProcessingTimestamp; }
			set { _MarkedForThreatProcessingTimestamp = value; }
		}

		public virtual IList<AVAlarmSetAssignment> AlarmSets
		{
			get { return _AlarmSets; }
			set { _AlarmSets = value; }
		}

		/// <summary>
		/// Property used to determine if the machine being installed is being installed via a share from another machine
		/// </summary>
		public virtual bool UseLanSource
		{
			// All three conditions are needed. The LAN-related properties below read Agent.Patch
			// directly and throw when Patch is null.
			get { return (Agent.Patch != null && Agent.Patch.InstallSourceOnLan && Agent.Patch.InstallSourceAgent != null); 		}
		}

		/// <summary>
		/// Contains the Patch InstallSourceonLan / UseInternetSourceFallback 'Error retrieving shared across LAN' settings.
		/// These settings are used to determine source for updates, and influence source for installs
		/// </summary>
		public virtual bool UseInternetSourceFallback
		{
			// The internet fallback only applies when a LAN source is in use.
			get { return (UseLanSource && Agent.Patch.UseInternetSourceFallback); }
		}

		/// <summary>
		/// SourceAgent to be used for installs/updates, primarily
		/// </summary>
		public virtual Agent LanSourceAgent 
		{
			get { return Agent.Patch.InstallSourceAgent; }
		}

		/// <summary>
		/// Local path of install source agent
		/// </summary>
		public virtual string InstallSourceLocalPath 
		{
			get { return Agent.Patch.InstallSourceLocalPath; }
		}

		public virtual ExchangeComponent Exchange
		{
			get { return _Exchange; }
			set { _Exchange = value; }
		}

		/// <summary>
		/// Agent user that performed the last install
		/// </summary>
		public virtual User InstalledBy
		{
			get { return _InstalledBy; }
			set { _InstalledBy = value; }
		}

		/// <summary>
		/// Agent user that started the last install
		/// </summary>
		public virtual User InstallStartedBy
		{
			get { return _InstallStartedBy; }
			set { _InstallStartedBy = value; }
		}

		/// <summary>
		/// Agent user that performed the last upgrade
		/// </summary>
		public virtual User UpgradedBy
		{
			get { return _UpgradedBy; }
			set { _UpgradedBy = value; }
		}

		/// <summary>
		/// Agent user that started the last upgrade
		/// </summary>
		public virtual User UpgradeStartedBy
		{
			get { return _UpgradeStartedBy; }
			set { _UpgradeStartedBy = value; }
		}

		/// <summary>
		/// Setting this true will configure TELSAVIA to scan and remove detected mail threats directly 
		/// from the local Outlook inbox for supported *non-POP3* MAIL BOXES.
		/// </summary>
		public virtual bool EnableMailMonitor
		{
			get { return _EnableMailMonitor; }
			set { _EnableMailMonitor = value; }
		}

		/// <summary>
		/// Contains the tracked progress information for enable/disable Mail Monitor.
		/// </summary>
		public virtual Progress EnableDisableMailMonitorProgress
		{
			get
			{
				if (_EnableDisableMailMonitorProgress == null)
				{
					_EnableDisableMailMonitorProgress = new Progress();
				}
				return _EnableDisableMailMonitorProgress;
			}
			set { _EnableDisableMailMonitorProgress = value; }
		}

		/// <param name="schedule">The schedule</param>
		public virtual void Remove(JobSchedule schedule)
		{
			if (Agent.Antivirus.InstallStatus != InstallStatusType.Installed &&
				Agent.Antivirus.InstallStatus == InstallStatusType.NotInstalled)
			{
			}
		}

		/// <summary>
		///  Quick helper method to mark the status of the install and product as failed.
		/// </summary>
		/// <param name="timestamp"></param>
		public virtual void MarkInstallError( DateTime timestamp)
		{
			// Install status, install progress and protection status are all set to failure
			// together, so views reading any of them agree.
			InstallStatus = InstallStatusType.Failure;
			InstallProgress.ChangeStatus(ProgressStatusType.Failed, timestamp);
			ProtectionStatus = MonitorStatusType.Error;
		}

		public virtual int NotifyExpireDays
		{
			get { return _NotifyExpireDays; }
			set { _NotifyExpireDays = value; }
		}

		/// <summary>
		/// Flag to send notification emails on performing TELSAVIA installations.
		/// </summary>
		public virtual bool NotifyEnabled
		{
			get { return _NotifyEnabled; }
			set { _NotifyEnabled = value; }
		}

		/// <summary>
		/// Email address to send notifications to
		/// </summary>
		public virtual string NotifyEmail
		{
			get { return _NotifyEmail; }
			set { _NotifyEmail = value; }
		}

		/// <summary>
		/// String representation of this feature
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "AV Feature for Agent '" + Agent.FullName + "'";
		}

		/// <summary>
		/// Create a new event and save it to the current instance
		/// </summary>
		/// <returns>Newly created event, already stored on this instance.</returns>
		public virtual AVClientEvent CreateEvent(DateTime timestamp, AVClientEventCode code, string message )
		{
			AVClientEvent evt = new AVClientEvent(this,timestamp,code,true,message,null,null);
			evt.CodeText = evt.Code.ToString();
			Events.Add(evt);
			return evt;
		}

		/// <summary>
		/// Create a new event and save it to the current instance
		/// </summary>
		/// <returns>Newly created event, already stored on this instance.</returns>
		public virtual AVClientEvent CreateEvent(DateTime timestamp, AVClientEventCode code)
		{
			return CreateEvent(timestamp, code, null);
		}

		/// <summary>
		/// Create a new event and save it to the current instance
		/// </summary>
		/// <returns>Newly created event, already stored on this instance.</returns>
		public virtual AVClientEvent CreateEvent(AVClientEventCode code, string message)
		{
			return CreateEvent(DateTime.Now, code, message);
		}

		/// <summary>
		/// Creates an antivirus threat and saves it to the current instance 
		/// </summary>
		/// <param name="timestamp"></param>
		/// <param name="threatName"></param>
		/// <param name="threatPath"></param>
		/// <param name="source"></param>
		/// <returns></returns>
		public virtual AVThreat CreateThreat(DateTime timestamp, string threatName, string threatPath, SourceType source)
		{
			AVThreat threat = new AVThreat
								{
									FirstDetectedAt = timestamp,
									LastDetectedAt = timestamp,
									ThreatName = threatName,
									ThreatPath = threatPath,
									ResolutionAction = ResolutionActionType.None,
									Antivirus = this,
									Source = source
								};
			// Threats are keyed by path, so a new detection at the same path replaces the earlier
			// entry without moving it to history.
			Threats[threatPath] = threat;
			return threat;
		}

		/// <summary>
		/// The newer API version client reports resolution action
		/// </summary>
		public virtual AVThreat CreateThreat(DateTime timestamp, string threatName, string threatPath, SourceType source, ResolutionActionType resolutionAction, bool quarantined)
		{
			AVThreat threat = new AVThreat
								  {
									  FirstDetectedAt = timestamp,
									  LastDetectedAt = timestamp,
									  ThreatName = threatName,
									  ThreatPath = threatPath,
									  ResolutionAction = resolutionAction,
									  Quarantined = quarantined,
									  Antivirus = this,
									  Source = source
								  };
			// for certain resultion actions that also imply success, we'll shortcut the UI
			if (resolutionAction == ResolutionActionType.Delete ||
				resolutionAction == ResolutionActionType.DeleteFromDisk ||
				resolutionAction == ResolutionActionType.Heal)
			{
				threat.ActionProgressStatus = ProgressStatusType.Completed;
			}	
			Threats[threatPath] = threat;
			return threat;
		}
		

		/// <summary>
		/// Remove a threat with the given key
		/// </summary>
		/// <param name="key"></param>
		public virtual void RemoveThreat(string key)
		{
			if (Threats.ContainsKey(key))
			{
				// A removed threat is copied into history before it leaves the active set, so
				// every removal through here leaves a record.
				HistoricalThreats.Add(new AVHistoricalThreat(Threats[key]));
				Threats.Remove(key);
			}
		}

		/// <summary>
		/// Marks the install as complete in the AV feature, at the given time
		/// </summary>
		/// <param name="time"></param>
		public virtual void MarkAsInstalled(DateTime time)
		{
			InstallStatus = InstallStatusType.Installed;
			InstallProgress.ChangeStatus(ProgressStatusType.Completed, time);
			// The user who started the install is recorded as the one who performed it.
			InstalledBy = InstallStartedBy;
			InstalledOn = time;
			CreateEvent(time, AVClientEventCode.TELSAVIAInstalled);

			// After an install the LAN update script is deleted from the repository and detached,
			// so it runs no more.
			if (Updater.LanUpdateScript != null)
			{
				ScriptRepository.Delete(Updater.LanUpdateScript);
				Updater.LanUpdateScript = null;
			}
		}

		/// <summary>
		/// Marks the upgrade as complete in the AV feature, at the given time
		/// </summary>
		/// <param name="time"></param>
		public virtual void MarkAsUpgraded(DateTime time)
		{
			UpgradeStatus = InstallStatusType.Installed;
			InstallProgress.ChangeStatus(ProgressStatusType.Completed, time);
			// The user who started the upgrade is credited with the upgrade.
			UpgradedBy = UpgradeStartedBy ?? UpgradedBy;
			UpgradedOn = time;
			CreateEvent(time, AVClientEventCode.AVGUpgraded);


			if (Updater.LanUpdateScript != null)
			{
				ScriptRepository.Delete(Updater.LanUpdateScript);
				Updater.LanUpdateScript = null;
			}
		}

		/// <summary>
		/// Marks the config as changed.  If we know about the profile passed back up, it is reloaded.
		/// </summary>
		/// <param name="timestamp">Time config was changed.</param>
		/// <param name="loadedProfileId">ID of profile loaded.</param>
		/// <param name="loadedVersion">Version loaded.  Is compared against current profile version, if both match, configurationprogress status is updated.</param>
		public virtual void MarkConfigChanged(DateTime timestamp, int loadedProfileId, int loadedVersion)
		{
			// Unknown profile ids leave the loaded profile, version and password state untouched.
			AVProfile passedProfile = Repository<AVProfile>.Get( loadedProfileId );

			// only reload profile if we know about it; don't want to be clairvoyant
			if (passedProfile != null)
			{
				// Progress completes only when the agent reports the assigned profile at its
				// current version. Any other known profile is still recorded as loaded below, so
				// IsAssignedProfileLoaded stays false for it.
				if (Profile != null && passedProfile.Id == Profile.Id && loadedVersion == Profile.Version)
				{
					ConfigurationProgress.ChangeStatus(ProgressStatusType.Completed, timestamp);
				}

				// If the profile not currently loaded is the profile assigned to the endpoint,
				// and it is now loaded, mark it as so.  Usually executed after a successful
				// configure
				LoadedProfile = passedProfile;
				LoadedProfileVersion = loadedVersion;

				// Password state comes from the profile the agent reports having loaded, not the
				// assigned profile.
				ProfilePasswordEnabled = passedProfile.EnableGUIPassword;
				ProfilePassword = passedProfile.GUIPassword;
			}
		}

		/// <summary>
		/// Cleans, resets, and repopulates the menu items for the common system tray operations for an Antivirus
		/// agent.
		/// </summary>
		public virtual void SyncProfile()
		{
			const string mnuItemOnActivate = "Enable Security";
			const string mnuCancelScan = "Cancel Scan";
			const string mnuItemOnDeactivate = "Disable Security";
			
			const string cmdFileOut = @"""{0}\telsavia\kasavcmd.exe""|AVServiceEnabled|-setFileMonitorEnable 1|-setFileMonitorEnable 0";

			// The configuration script is scheduled before the tray menu is rebuilt, so menu
			// changes ride along with the profile push.
			Script configProfileScript = ScriptRepository.Load( 1230 );

			// Indicate to user that profile settings are scheduled
			ConfigurationProgress.ChangeStatus(ProgressStatusType.Scheduled);

			// Tell the agent too
			Agent.ScheduleScript( configProfileScript );

			// Now on to modifying system tray menu items
			SystemTrayMenuItem passwordProfileMenuItem = null;
			SystemTrayMenuItem otherMenuItem = null;
			SystemTrayMenuItem cancelScanMenuItem = null;

			foreach (var menuItem in Agent.SystemTrayMenuItems)
			{
				switch (menuItem.Label)
				{
					case mnuItemOnActivate:
						passwordProfileMenuItem = menuItem;
						break;
					case mnuItemOnDeactivate:
						otherMenuItem = menuItem;
						break;
					case mnuCancelScan:
						cancelScanMenuItem = menuItem;
						break;
					default:
						break;
				}
			}

			// The deactivate entry is always dropped. A single toggle entry under the activate
			// label carries both enable and disable arguments.
			if (otherMenuItem != null)
			{
				Agent.SystemTrayMenuItems.Remove(otherMenuItem);
			}

			// Profile is dereferenced without a null check, so this method needs an assigned
			// profile.
			if (Profile.EnableUserResidentShieldControl)
			{
				string kinCommand = string.Format(cmdFileOut, Agent.Settings.TempDir);

				// need to readd
				if (passwordProfileMenuItem == null)
				{
					Agent.SystemTrayMenuItems.Add(new SystemTrayMenuItem(Agent,
						SystemTrayMenuItem.ActionTypeEnum.UserToggleShellCommand,
						kinCommand,
						null,
						mnuItemOnActivate));
				}
				else if (passwordProfileMenuItem.Target != kinCommand)
				{
					Agent.SystemTrayMenuItems.Remove(passwordProfileMenuItem);
					Agent.SystemTrayMenuItems.Add(new SystemTrayMenuItem(Agent,
						SystemTrayMenuItem.ActionTypeEnum.UserToggleShellCommand,
						kinCommand,
						null,
						mnuItemOnActivate));
				}
			}
			else
			{
				if (passwordProfileMenuItem != null)
				{
					Agent.SystemTrayMenuItems.Remove(passwordProfileMenuItem);
					// The cancel-scan entry is only removed together with an existing activate
					// entry. If it was not found, Remove is passed null.
					Agent.SystemTrayMenuItems.Remove(cancelScanMenuItem);
				}
			}
		}

		/// <summary>
		/// Check if the AVClientVersion is the latest major version
		/// </summary>
		public virtual bool IsLatestMajorClientVersion()
		{
			// An unknown (null or empty) client version counts as latest, so an agent that never
			// reported is not flagged for upgrade.
			return (String.IsNullOrEmpty(AVClientVersion) ||
				AVClientVersion.StartsWith(AVManager.LatestMajorClientVersion));
		}

		/// <summary>
		/// Sets the state of the current threats in the endpoint to a value indicating that the threats are being 
		/// synced with the actual state of the vault endpoint.
		/// </summary>
		public virtual void SyncThreatsWithVault()
		{
			// The loop walks a copy because RemoveThreat changes Threats, and enumerating the
			// dictionary while it changes would throw.
			var threats = new HashedSet<AVThreat>(Threats.Values);

			foreach( AVThreat t in threats )
			{
				// does a sync job exist?
				if( !t.IsVaultSyncItem && t.Quarantined )
				{
					RemoveThreat(t.ThreatPath);
				}
				else
				{
					t.IsVaultSyncItem = false;
				}
			}
		}

		/// <summary>
		/// Gets rid of quarantined threats.
		/// </summary>
		public virtual void EmptyVault()
		{
			// A copy again, since RemoveThreat changes the dictionary during the loop.
			var threats = new HashedSet<AVThreat>(Threats.Values);

			foreach (AVThreat t in threats)
			{
				if (t.Quarantined)
				{
					RemoveThreat(t.ThreatPath);
				}
			}
		}

		/// <summary>
		/// Used to keep a running total of active threats
		/// </summary>
		public virtual int ActiveThreatCount
		{
			get { return _ActiveThreatCount; }
			set { _ActiveThreatCount = value; }
		}

		/// <summary>
		/// Used to keep a running total of active threats quarantined
		/// </summary>
		public virtual int QuarantinedThreatCount
		{
			get { return _QuarantineThreatCount; }
			set { _QuarantineThreatCount = value; }
		}

		/// <summary>
		/// Configure agent's context menu to allow cancelling scans
		/// </summary>
		public virtual void AddCancelScanToAgentMenuItems()
		{
			const string mnuItemLabel = "Cancel Scan";
			string cancelScanTarget = String.Format(@"{0}\telsavia\kasavcmd.exe -cancelFullScan", Agent.Settings.TempDir);

			bool hasMenuItemWithTarget = false;

			foreach (var menuItem in Agent.SystemTrayMenuItems)
			{
				// Only an entry matching both the label and the current target counts. An entry
				// with an old target stays, and a second Cancel Scan entry is added beside it.
				if (menuItem.Label == mnuItemLabel && menuItem.Target == cancelScanTarget)
				{
					hasMenuItemWithTarget = true;
				}
			}

			if (!hasMenuItemWithTarget)
			{
				Agent.SystemTrayMenuItems.Add(new SystemTrayMenuItem(Agent,
					SystemTrayMenuItem.ActionTypeEnum.UserFileCommand,
					cancelScanTarget,
					null,
					mnuItemLabel));
			}
		}

		/// <summary>
		/// Remove a menu item that cancels scans.
		/// </summary>
		public virtual bool RemoveCancelScanFromAgentMenuItems()
		{
			const string mnuItemLabel = "Cancel Scan";
			SystemTrayMenuItem mnuItem = null;

			foreach (var menuItem in Agent.SystemTrayMenuItems)
			{
				// When several entries share the label, only the last one found is removed. With
				// none found, null is passed to Remove.
				if (menuItem.Label == mnuItemLabel)
				{
					mnuItem = menuItem;
				}
			}

			return Agent.SystemTrayMenuItems.Remove(mnuItem);
		}

		public virtual void SetRebootNeeded()
		{
			// An update still running when a reboot is requested is counted as succeeded before
			// being cancelled, so it is not left in progress.
			if (Updater.UpdateProgress.InProgress)
			{
				Updater.MarkUpdateSucceeded(DateTime.Now);
			}

			RebootNeeded = true;
			Updater.CancelUpdate();
			Updater.CancelUpdateRequest();

			// Clearing the job and resetting progress drops any pending profile push. SyncProfile
			// has to run again after the reboot.
			ScheduledConfigurationJob = null;
			ConfigurationProgress.ChangeStatus(ProgressStatusType.NotScheduled);
		}
	}
}
