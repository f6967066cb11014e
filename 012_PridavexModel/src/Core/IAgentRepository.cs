/*
 * Declares the agent repository keyed by string. It adds paged lookups filtered by NHibernate
 * criteria and an optional view specification, a batch fetch by keys, and reports that return only
 * keys.
 */
using System.Collections.Generic;
using NHibernate.Expression;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model.Session;

namespace Pridavex.Model.Core
{
	public interface IAgentRepository : IRepository<Agent, string>
	{
		ICollection<Agent> FindAllFiltered(DetachedCriteria criteria, AgentViewSpecification viewSpec, int startRowIndex, int maximumRows);
		ICollection<Agent> FindAllFiltered(DetachedCriteria criteria, int startRowIndex, int maximumRows);
		ICollection<Agent> FindAllFiltered(int startRowIndex, int maximumRows);

		ICollection<Agent> GetAll(IList<string> agentKeys);
		/// <summary>
		/// These are key-only counterparts of FindAllFiltered and take no paging arguments.
		/// </summary>
		ICollection<string> ReportAllKeysFiltered(DetachedCriteria criteria, AgentViewSpecification viewSpec);
		ICollection<string> ReportAllKeysFiltered(DetachedCriteria criteria);
		ICollection<string> ReportAllKeysFiltered();
	}
}
