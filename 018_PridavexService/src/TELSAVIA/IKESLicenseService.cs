/*
 * Declares seat-license accounting. It counts licenses purchased, used, fresh, returnable, applied
 * and expired, and covers expiry queries, auto-extend, group limits, and checks before and after
 * license changes. Most counts come in pairs: a global form and one scoped by a decimal partition
 * id.
 */
using System.Collections.Generic;
using Pridavex.Model.Antivirus;
using Pridavex.Service.Attributes;
using System.Collections;

namespace Pridavex.Service.TELSAVIA
{
	public interface IKESLicenseService
	{
		int TotalLicensesPurchased();
		int TotalLicensesPurchased(decimal partitionId);

		/// <summary>
		/// Only a global form exists for server licenses.
		/// </summary>
		int TotalServerLicensesUsed();

		int TotalLicensesUsed();
		int TotalLicensesUsed(decimal partitionId);
		int TotalLicensesReapplicable();
		int TotalLicensesReapplicable(decimal partitionId);
		int TotalLicensesReturnable();
		int TotalLicensesReturnable(decimal partitionId);
		int TotalLicensesFresh();
		int TotalLicensesFresh(decimal partitionId);
		[NoTransaction]
		int TotalLicensesApplied();
		[NoTransaction]
		int TotalLicensesApplied(decimal paritionId);
		/// <summary>
		/// Partition-scoped only, like TotalExchLicensesPurchased and TotalLicensesAllocated.
		/// </summary>
		int TotalPartialLicensesApplied(decimal partitionId);
		[NoTransaction]
		int TotalLicensesOther();
		[NoTransaction]
		int TotalLicensesOther(decimal paritionId);
		[NoTransaction]
		int TotalLicensesExpired();
		[NoTransaction]
		int TotalLicensesExpired(decimal paritionId);

		int TotalExchLicensesPurchased(decimal partitionId);

		int TotalLicensesAllocated(decimal partitionId);

		[NoTransaction]
		ICollection<SeatLicense> LicensesExpiringWithin(int daysFrom, int daysTo);

		[NoTransaction]
		ICollection<SeatLicense> GetExpiredLicenses();

		[NoTransaction]
		ICollection<SeatLicense> GetUnexpiredLicenses();
		/// <summary>
		/// The members marked Transaction are this one, CheckForAndApplyAutoExtendedLicenses,
		/// CheckForUpgradeFromEval and AssignLicensesToAgentsWithoutThem.
		/// </summary>
		[Transaction]
		IList<string> AutoExtendLicenses(IList<string> agentKeysList, bool valueToSet);
		[Transaction]
		IList<string> CheckForAndApplyAutoExtendedLicenses();
		[NoTransaction]
		ICollection<SeatLicense> LicensesSetToAutoExtend();
		[NoTransaction]
		ICollection<SeatLicense> GetExpiredLicensesPlusExpiringSoon(int days);
		[NoTransaction]
		IList<string> GetLicensesExpiringSoon(int days);
		[NoTransaction]
		IList<string> GetLicensesExpiringSoon();
		
		IList<string> CheckGroupLicense(IList<string> agentKeysList, IList<string> agentInstallList);
		IList<string> CheckExchLicense(IList<string> agentKeysList, IList<string> agentInstallList, decimal partitionId);
		/// <summary>
		/// Group limits are looked up either by group name or by partition id plus group guid, both
		/// decimals.
		/// </summary>
		int GroupLicensesAllowed(string groupName);
		int GroupLicensesAllowed(decimal partitionId, decimal machgroupguid);
		int GroupLicensesUsed(string groupName);
		int GroupLicensesUsed(decimal partitionId, decimal machgroupguid);
		IList<string> ExtendLicenses(IList<string> agentKeysList);

		IList<string> ReturnLicenses(IList<string> agentKeysList);

		bool GroupLicenseLimitReached(LicenseManager licenseManager);

		/// <summary>
		/// Pre and post checks are declared as matching global and per-partition pairs. Separate
		/// server-license forms have no partition overload.
		/// </summary>
		void PreLicenseModificationCheck();
		void PreLicenseModificationCheck(decimal partitionId);

		void PreLicenseServerModificationCheck();

		void PostLicenseModificationCheck();
		void PostLicenseModificationCheck(decimal partitionId);

		void PostServerLicenseModificationCheck();

		IList<string> ValidateLicensesPreInstall(IList<string> agentKeysList, bool overlap);

		/// <summary>
		/// Takes a caller-supplied message list and returns nothing, unlike the other bulk methods,
		/// which return their own lists.
		/// </summary>
		void ScanForBrokenLicenses(IList<string> messages);

		int ScanForRemovedAgents();

		int ApplyExtendedLicensesIfNeeded();

		[Transaction]
		int CheckForUpgradeFromEval();

		[Transaction]
		int AssignLicensesToAgentsWithoutThem();
		
	}
}
