using System;
using System.Collections;
using System.Collections.Generic;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Model.Session;
using Pridavex.Service.Attributes;
using NHibernate.Criterion;

namespace Pridavex.Service.Impl
{
	/// <summary>
	/// Summaries of the alerts raised for the agents in view: per alarm type (object[] {AlarmType,
	/// count}) and per day of the last alert (object[] {day, count}, latest day first).
	/// </summary>
	public class AlarmService : BaseNHibernateService, IAlarmService
	{
		[NoTransaction]
		public virtual IList GetAlarmSummary(SessionFilterSettings filter, int startRowIndex, int maximumRows)
		{
			var criteria = Persister.CreateCriteria(typeof(AVAlert))
				.Add(filter.PropertyIn("Agent")[0])
				.SetProjection(Projections.ProjectionList()
					.Add(Projections.GroupProperty("AlarmType"))
					.Add(Projections.RowCount()))
				.SetFirstResult(startRowIndex);
			if (maximumRows > 0)
				criteria.SetMaxResults(maximumRows);
			return criteria.List();
		}

		[NoTransaction]
		public virtual IList GetAlarmsPerDay(SessionFilterSettings filter, int startRowIndex, int maximumRows)
		{
			IList<DateTime?> times = Persister.CreateCriteria(typeof(AVAlert))
				.Add(filter.PropertyIn("Agent")[0])
				.Add(Restrictions.IsNotNull("LastAlertTime"))
				.SetProjection(Projections.Property("LastAlertTime"))
				.AddOrder(Order.Desc("LastAlertTime"))
				.List<DateTime?>();

			List<object[]> days = new List<object[]>();
			foreach (DateTime? time in times)
			{
				DateTime day = time.Value.Date;
				if (days.Count == 0 || (DateTime)days[days.Count - 1][0] != day)
					days.Add(new object[] { day, 0 });
				days[days.Count - 1][1] = (int)days[days.Count - 1][1] + 1;
			}

			ArrayList page = new ArrayList();
			for (int i = startRowIndex; i < days.Count && (maximumRows <= 0 || page.Count < maximumRows); i++)
				page.Add(days[i]);
			return page;
		}
	}
}
