/*
 * Helpers for agent times. One reads an agent's stored time-zone offset in minutes from the users
 * table with a raw SQL query. The other parses an agent timestamp with the culture the agent
 * reports, adds an offset and converts the result to local time.
 */
using System;
using System.Globalization;
using System.Linq;
using Pridavex.VSA2.Commons;
using NHibernate;
using NHibernate.Linq;

namespace Pridavex.VSA2.AppServices.CoreIntegration
{
	public class AgentUtility : IAgentUtility, IService
	{
		private readonly ISession session;

		public AgentUtility(ISession session)
		{
			this.session = session;
		}

		public int GetAgentTimeZoneOffset(decimal agentGuid)
		{
			var query = session.CreateSQLQuery("SELECT tzOffsetMin FROM [ksubscribers].[dbo].[users] where agentGuid=:agentGuid");
			query.SetParameter("agentGuid", agentGuid);
			return query.UniqueResult<int>();
		}

		/// <summary>
		/// agent locale is different from KServer locale
		/// so we need to convert from agent time o kserver time
		/// </summary>
		public DateTime FromAgentTimeToKServerTime(string timeStamp, string locale, int offSet)
		{
			// The first two characters are skipped and the rest is read as hex, so "0x1A" gives
			// the culture id 26; the culture is then built with user overrides on.
			var localeId = int.Parse(locale.Substring(2), NumberStyles.HexNumber);
			IFormatProvider format = new CultureInfo(localeId, true);
			var agentDateTime = DateTime.Parse(timeStamp, format, DateTimeStyles.NoCurrentDateDefault);
			// The offset is added before ToLocalTime. A parsed value without a zone has
			// Unspecified kind, and ToLocalTime treats that as UTC.
			agentDateTime = agentDateTime.AddMinutes(offSet).ToLocalTime();

			return agentDateTime;
		}
	}
}
