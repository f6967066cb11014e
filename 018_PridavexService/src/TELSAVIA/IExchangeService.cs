/*
 * Declares mailbox-count upkeep plus install, uninstall and licensing queries for the Exchange
 * feature. Most of these come in pairs, with and without a decimal partition id.
 */
using System.Collections.Generic;
using Pridavex.Model.Antivirus;
using Pridavex.Model;

namespace Pridavex.Service.TELSAVIA
{
	public interface IExchangeService
	{
		bool RunUpdateMailboxCountIfNeeded();
		bool RunUpdateMailboxCountIfNeeded(decimal partitionId);
		/// <summary>
		/// The partition-wide variants return an int, where the single runs return a bool.
		/// </summary>
		int RunUpdateMailboxCountIfNeededByPartitions();
		int RunUpdateMailboxCountIfNeededByPartition(decimal partitionId);
		IList<string> ScheduleInstall(ICollection<string> keys, JobSchedule js, bool polite);
		void ScheduleUninstall(ICollection<string> keys, JobSchedule js);
		void CancelInstallOrRemove(ICollection<string> keys);
		string CanInstallAVExchangeMessage(Agent agent);
		AVManager.CanInstallAVFeatureStatus GetCanInstallExchangeStatus(Agent agent);
		long GetMailboxDaysPurchased();
		/// <summary>
		/// The partition overload returns int, while the global form returns long.
		/// </summary>
		int GetMailboxDaysPurchased(decimal partitionId);
		long GetMailboxDaysUsed();
		long GetMailboxDaysUsed(decimal partitionId);
		int GetMailboxesProtected();
		int GetMailboxesProtected(decimal partitionId);
		void UpdateMailboxCount();
		void UpdateMailboxCount(decimal partitionId);

	}
}
