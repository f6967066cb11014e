/*
 * Declares processing of antivirus logs and paged, sortable retrieval of client events and
 * historical events under an event filter.
 */
using System.Collections.Generic;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Session;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;

namespace Pridavex.Service
{
	public interface IAVLogService
	{
		ICollection<string> ProcessLogs();
		/// <summary>
		/// Overload of ProcessLogs that takes a count; both return a collection of strings.
		/// </summary>
		ICollection<string> ProcessLogs(int count);

		IList<AVClientEvent> GetLogs(EventFilterSpecification filterSpecification, string sortOn, bool asc,
		                             int startRowIndex, int maximumRows);

		IList<Model.Antivirus.AVHistoricalEvent> GetHistLogs(EventFilterSpecification filterSpecification, string sortOn, bool asc,
			int startRowIndex, int maximumRows);

		/// <summary>
		/// Takes the same filter as GetLogs, without paging or sort arguments.
		/// </summary>
		int GetLogsCount(EventFilterSpecification filterSpecification);
	}
}
