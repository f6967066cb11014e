/*
 * Declares licensed-partition queries for the plain and Exch variants, each as a list and as a
 * count, plus paged per-partition agent queries.
 */
using Pridavex.Model.Session;
using Pridavex.DataAccess;
using System.Collections;

namespace Pridavex.Service
{
	public interface IPartnerLicenseService
	{
		IEnumerable GetLicensedTELSAVIAPartitions();
		IEnumerable GetLicensedTELSAVIAExchPartitions();
		int GetLicensedTELSAVIAExchPartitionsCount();
		int GetLicensedTELSAVIAPartitionsCount();
		/// <summary>
		/// Same paged shape as the IAntivirusService queries, scoped by a leading partition id.
		/// </summary>
		IEnumerable GetAgentsWithAVInstalled(decimal partitionId, SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows);
		IEnumerable GetTELSAVIAAgentsWithExchangeInstalled(decimal partitionId, SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows);
	}
}
