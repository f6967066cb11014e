/*
 * Declares checks for installer and API DLL updates, LAN share refreshes, and per-agent update
 * scheduling, enabling and cancelling.
 */
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using System;
using System.Collections.Generic;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;

namespace Pridavex.Service.TELSAVIA
{
	public interface IAVUpdateService
	{
		[NoTransaction]
		IList<String> CheckForInstallerUpdate();
		[NoTransaction]
		IList<String> CheckForX64InstallerUpdate();
        [NoTransaction]
		IList<string> ScheduleLanShareSVCUpdates();
        [NoTransaction]
		void ScheduleLanShareRefresh();
		/// <summary>
		/// Marked Transaction, unlike the checks above it, which are marked NoTransaction.
		/// </summary>
		[Transaction]
		void EnableDisableUpdates(ICollection<string> agentIds, bool enable);
		[Transaction]
		int CheckForDefinitionsNotUpdated();
		BatchUpdate TriggerUpdatesAsNeeded();
		/// <summary>
		/// Both rate-based methods take agentsPerHour and return an int; UpdateOutOfDate adds a
		/// count.
		/// </summary>
		int RequestUpdateAllNow(int agentsPerHour);
        void ScheduleUpdate(ICollection<string> agentIds, JobSchedule schedule, bool forceUpdateFromInternet);
		void CancelUpdate(ICollection<string> agentIds);
		int UpdateOutOfDate(int agentsPerHour, int count);

		IList<string> CheckForApiDllUpdate();
	}
}
