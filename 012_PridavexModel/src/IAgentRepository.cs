/*
 * Repository of Agent records keyed by string. The FindAllFiltered overloads return one page of
 * agents, starting at startRowIndex and holding at most maximumRows. The filter comes from an
 * NHibernate DetachedCriteria and an optional session filter. ReportAllKeysFiltered applies the
 * same filters but returns only the matching keys.
 */
using System;
using System.Collections.Generic;
using Pridavex.CoreFacilities.Repository;
using NHibernate.Criterion;
using Pridavex.Model.Session;

namespace Pridavex.Model
{
	public interface IAgentRepository : IRepository<Agent, String>
	{
		ICollection<Agent> FindAllFiltered(DetachedCriteria criteria, SessionFilterSettings filter, Int32 startRowIndex, Int32 maximumRows);
		ICollection<Agent> FindAllFiltered(DetachedCriteria criteria, Int32 startRowIndex, Int32 maximumRows);
		ICollection<Agent> FindAllFiltered(Int32 startRowIndex, Int32 maximumRows);
        ICollection<Agent> GetAll(IList<String> agentKeys);
		ICollection<String> ReportAllKeysFiltered(DetachedCriteria criteria, SessionFilterSettings filter);
		ICollection<String> ReportAllKeysFiltered(DetachedCriteria criteria);

		ICollection<String> ReportAllKeysFiltered();
	}
}
