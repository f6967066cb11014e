/*
 * Queries Agent entities through NHibernate, keeping only agents whose Id appears in a session
 * filter's subquery and ordering them by FullName. Overloads that take no filter use
 * VSAContext.Filter, and those that take no criteria start from a bare Agent criteria. All of them
 * pass through UseAgentFilter before either paging whole agents via FindAll or projecting only
 * their Ids via ReportAll. GetAll skips the filter and fetches agents directly by a list of keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pridavex.DataAccess;
using Pridavex.DataAccess.NHRepository;
using Pridavex.DataAccess.UnitOfWork;
using Pridavex.Model;
using Pridavex.Model.Session;
using NHibernate;
using NHibernate.Expression;

namespace Pridavex.Repositories
{
    public class AgentRepository : NHRepositoryBase<Agent,string>, IAgentRepository
    {
        #region methods

        /// <summary>
        /// Queries run on whatever session NHibernateSessionManager.GetSession returns, not on a
        /// session kept by this repository.
        /// </summary>
        protected ISession Persister
        {
            get
            {
                return NHibernateSessionManager.GetSession();
            }
        }
        protected DetachedCriteria UseAgentFilter(DetachedCriteria criteria, SessionFilterSettings filter)
        {
            // A null criteria means the caller has no extra conditions, so a bare Agent criteria
            // is built to carry the ordering and the filter.
            if (criteria == null)
            {
                criteria = DetachedCriteria.For(typeof(Agent));
            }

            // The filter's criteria becomes a subquery on Id, so only agents whose Id it yields
            // are returned, sorted ascending by FullName.
            return
                criteria.AddOrder(Order.Asc("FullName")).Add(Subqueries.PropertyIn("Id", filter.Criteria));
        }

        #endregion

        #region IAgentRepository Members

        public ICollection<Agent> FindAllFiltered(DetachedCriteria criteria, int startRowIndex, int maximumRows)
        {
            return FindAllFiltered(criteria, VSAContext.Filter, startRowIndex, maximumRows);
        }

        public ICollection<Agent> FindAllFiltered(int startRowIndex, int maximumRows)
        {
            return FindAllFiltered(null, VSAContext.Filter, startRowIndex, maximumRows);
        }

        public ICollection<Agent> FindAllFiltered(DetachedCriteria criteria,
                                                                       SessionFilterSettings filter,
                                                                       int startRowIndex,
                                                                       int maximumRows)
        {
            criteria = UseAgentFilter(criteria, filter);
            return FindAll(criteria, startRowIndex, maximumRows);
        }
    
        public ICollection<string> ReportAllKeysFiltered(DetachedCriteria criteria,
                                                                      SessionFilterSettings filter)
        {
            criteria = UseAgentFilter(criteria, filter);
            // Projecting only Id makes ReportAll return key strings rather than loaded Agent
            // objects.
            ProjectionList projectionList = Projections.ProjectionList().Add(Projections.Property("Id"));
            return ReportAll<String>(criteria, projectionList);
        }

        public ICollection<string> ReportAllKeysFiltered(DetachedCriteria criteria)
        {
            return ReportAllKeysFiltered(criteria, VSAContext.Filter);
        }

        public ICollection<string> ReportAllKeysFiltered()
        {
            return ReportAllKeysFiltered(null, VSAContext.Filter);
        }

        public ICollection<Agent> GetAll(IList<String> agentKeys)
        {
            ICriteria criteria =
                Persister.CreateCriteria(typeof(Agent))
                    .Add(Expression.In("Id", (ICollection)agentKeys));
            return criteria.List<Agent>();
        }

        #endregion

        /// <summary>
        /// The new modifier hides the base Get so callers can pass an object; a non-string id fails
        /// with InvalidCastException.
        /// </summary>
        public new Agent Get(object id)
        {
            return base.Get((string) id);
        }

        /// <summary>
        /// Like Get, but uses the base Load, casting the id to string in the same way.
        /// </summary>
        public new Agent Load(object id)
        {
            return base.Load((string) id);
        }
    }
}
