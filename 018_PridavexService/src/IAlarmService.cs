/*
 * Declares two paged alarm queries, a summary and a per-day view, each returning a non-generic
 * list under a session filter.
 */
using System.Collections;
using Pridavex.Model.Session;

namespace Pridavex.Service
{
	public interface IAlarmService
	{
		IList GetAlarmSummary(SessionFilterSettings filter, int startRowIndex, int maximumRows);
		IList GetAlarmsPerDay(SessionFilterSettings filter, int startRowIndex, int maximumRows);
	}
}
