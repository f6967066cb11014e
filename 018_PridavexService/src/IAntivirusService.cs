/*
 * Declares the main antivirus service. It covers paged agent queries under a session filter, and
 * jobs by agent key for install, upgrade, removal, scan, reboot and reconnect. It also covers
 * manager settings and endpoint health reports. The paged queries share one shape: filter, hydrate
 * level, start row and maximum rows, returning a non-generic enumerable.
 */
using System.Collections;
using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Antivirus.Session;
using Pridavex.Model.Session;
using Pridavex.CoreFacilities.Repository;
using Pridavex.DataAccess;
using Pridavex.Service.Attributes;

namespace Pridavex.Service
{
	public interface IAntivirusService
	{
		IEnumerable GetAgentsWithAVFeatureStatus(SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows);

		IEnumerable GetAgentsWithAVInstalled(SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows);
		IEnumerable GetAVOnDemandScanContext(SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows);
		IEnumerable GetAVUpdateContext(SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows);

		void ApplyLogSettings(IList<string> agentKeys, AVLogSettings settings);
		void SetEnableFileMonitor(IList<string> agentKeys, bool enabled);

		/// <summary>
		/// Returns a list of strings. Install and upgrade take matching parameters, including two
		/// prebuilt install strings, a partition id and install options.
		/// </summary>
		IList<string> ScheduleUpgrade(IList<string> agentKeys, int profileId, JobSchedule origschedule,
			bool promptBeforeUpgrade, bool forceUpgradeFromKServer, 
			decimal partitionId, 
			string generatedIOInstallString,
			string generatedIOExchInstallString,
			bool installExchange, InstallOptionsComponent installOptions);

		IList<string> ScheduleInstall(IList<string> agentKeys, int profileId, JobSchedule origschedule, 
			bool promptBeforeInstall, bool forceInstallFromKServer, 
			decimal partitionId,
			string generatedIOInstallString, string generatedIOExchInstallString,
			bool installExchange, 
			InstallOptionsComponent installOptions);


		/// <summary>
		/// Removal and scan return nothing, unlike install and upgrade.
		/// </summary>
		void ScheduleRemove(IList<string> agentKeys, JobSchedule schedule);
		void ScheduleScan(IList<string> agentKeys, JobSchedule schedule, AVFileMonitorSettings settings, bool immediate);

		void CancelInstallRemoveJobs(IList<string> agentKeys);
		void CancelScanJobs(IList<string> agentKeys);

		AVManager GetAVManager();
		AVPartnerManager GetAVPartnerManager();
		/// <summary>
		/// Overload of GetAVPartnerManager scoped to one partition id.
		/// </summary>
		AVPartnerManager GetAVPartnerManager(decimal partitionId);
		void SaveAVManager(AVManager m);
		void SaveAVPartnerManager(AVPartnerManager m);
		string GetMaxSignatureVersion();

		IList<Agent> HydrateAVAgentsForProcessing(IList<string> agentKeys);
		string OutputDir { get; }
		/// <summary>
		/// The only settable member here, so the script repository can be supplied from outside.
		/// </summary>
		IRepository<Script,int> ScriptRepository { get; set; }
		IEnumerable GetTELSAVIAAgentsWithExchangeInstalled(SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows);

		IEnumerable GetAgentsWithAVInstalledPlusSpecificProfile(int profileId, SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex,
		                                                        int maximumRows);
		void SetEnableMailMonitor(IList<string> agentKeys, bool enabled);
		void EmptyVault(IList<string> keys);
		string GetInstallFailureMessage(InstallerComponent installer);
		TELSAVIAUserSettings GetAndValidateCurrentUserSettings();

        /// <summary>
        /// The report queries from here on are marked NoTransaction, and each returns agents under
        /// a session filter.
        /// </summary>
        [NoTransaction]
		ICollection<Agent> GetEndpointsNeedingReboot(SessionFilterSettings filter);
        [NoTransaction]
		ICollection<Agent> GetEndpointsNotScannedRecently(SessionFilterSettings filter);
        [NoTransaction]
		ICollection<Agent> GetEndpointsWithOldSignatureVersions(SessionFilterSettings filter);
        [NoTransaction]
		ICollection<Agent> GetEndpointsWithOldTELSAVIA(SessionFilterSettings filter);
        [NoTransaction]
		ICollection<Agent> GetLANEndpointsWithOldTELSAVIA(SessionFilterSettings filter);
        [NoTransaction]
		ICollection<Agent> GetEndpointsWithResidentShieldDisabled(SessionFilterSettings filter);
        [NoTransaction]
		ICollection<Agent> GetEndpointsCurrentlyRunningScan(SessionFilterSettings filter);
        /// <summary>
        /// Returns a concrete List rather than an ICollection, unlike the reports above, with
        /// numMachines and includeQuarantined as extra arguments.
        /// </summary>
        [NoTransaction]
		List<Agent> GetTopMachinesWithThreats(SessionFilterSettings filter, int numMachines, bool includeQuarantined);
		/// <summary>
		/// The only member here marked Transaction, while the neighbouring ScheduleReconnect is
		/// marked NoTransaction.
		/// </summary>
		[Transaction]
		void ScheduleReboot(IList<string> agentKeys, JobSchedule schedule);
		[NoTransaction]
        void ScheduleReconnect(IList<string> agentKeys, JobSchedule schedule);
		[NoTransaction]
		bool ScriptExists(int scriptId);
		[NoTransaction]
        ICollection<Agent> GetAgentsWithAVInstalledPlusExpiringSoon(int days);
		[NoTransaction]
        bool IsInstallLogOnServer(Agent agent);
		/// <summary>
		/// Takes the agent id as a string and returns an int partition id, while the other members
		/// pass partition ids as decimal.
		/// </summary>
		[NoTransaction]
        int GetPartitionID(string agentId);
	}

}
