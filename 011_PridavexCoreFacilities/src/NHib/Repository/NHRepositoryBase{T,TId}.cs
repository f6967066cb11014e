using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using Pridavex.CoreFacilities.Repository;

namespace Pridavex.NHib.Repository
{
    /// <summary>
    /// IRepository over the NHibernate session of the current Rhino.Commons unit of work, so every
    /// call needs a unit of work open on the thread.
    /// </summary>
    public class NHRepositoryBase<T, TId> : IRepository<T, TId> where T : class
    {
        protected virtual ISession Session
        {
            get { return Rhino.Commons.UnitOfWork.CurrentSession; }
        }

        public T Get(TId id)
        {
            return Session.Get<T>(id);
        }

        public T Load(TId id)
        {
            return Session.Load<T>(id);
        }

        T IRepository<T>.Get(object id)
        {
            return Session.Get<T>(IdOf(id));
        }

        T IRepository<T>.Load(object id)
        {
            return Session.Load<T>(IdOf(id));
        }

        // callers also name an id by an enum member (Repository<Script>.Get(AVScript.X)): the id is its value
        private static object IdOf(object id)
        {
            return id is System.Enum ? System.Convert.ChangeType(id, System.Enum.GetUnderlyingType(id.GetType())) : id;
        }

        public ICollection<T> GetAll(ICollection<TId> ids)
        {
            return Session.CreateCriteria(typeof(T))
                .Add(Restrictions.In(Projections.Id(), ids.Cast<object>().ToArray()))
                .List<T>();
        }

        public void Delete(T entity)
        {
            Session.Delete(entity);
        }

        public T Save(T entity)
        {
            Session.Save(entity);
            return entity;
        }

        public void SaveAll(IEnumerable<T> entities)
        {
            foreach (T entity in entities)
            {
                Session.Save(entity);
            }
        }

        public T SaveOrUpdate(T entity)
        {
            Session.SaveOrUpdate(entity);
            return entity;
        }

        public IList<T> FindAll(params ICriterion[] criteria)
        {
            return FindAll((Order) null, criteria);
        }

        public IList<T> FindAll(Order order, params ICriterion[] criteria)
        {
            ICriteria crit = Session.CreateCriteria(typeof(T));
            foreach (ICriterion criterion in criteria)
            {
                crit.Add(criterion);
            }
            if (order != null)
            {
                crit.AddOrder(order);
            }
            return crit.List<T>();
        }

        public IList<T> FindAll(DetachedCriteria criteria, params Order[] orders)
        {
            return FindAll(criteria, 0, 0, orders);
        }

        public IList<T> FindAll(DetachedCriteria criteria, int firstResult, int maxResults, params Order[] orders)
        {
            ICriteria crit = criteria.GetExecutableCriteria(Session);
            AddOrders(crit, orders);
            if (firstResult > 0)
            {
                crit.SetFirstResult(firstResult);
            }
            if (maxResults > 0)
            {
                crit.SetMaxResults(maxResults);
            }
            return crit.List<T>();
        }

        public IList<T> FindAll(string namedQuery, params QueryParameter[] parameters)
        {
            return FindAll(0, 0, namedQuery, parameters);
        }

        public IList<T> FindAll(int firstResult, int maxResults, string namedQuery, params QueryParameter[] parameters)
        {
            IQuery query = Session.GetNamedQuery(namedQuery);
            if (parameters != null)
            {
                foreach (QueryParameter parameter in parameters)
                {
                    if (parameter.Type == null)
                        query.SetParameter(parameter.Name, parameter.Value);
                    else
                        query.SetParameter(parameter.Name, parameter.Value, parameter.Type);
                }
            }
            if (firstResult > 0)
            {
                query.SetFirstResult(firstResult);
            }
            if (maxResults > 0)
            {
                query.SetMaxResults(maxResults);
            }
            return query.List<T>();
        }

        public T FindOne(params ICriterion[] criteria)
        {
            ICriteria crit = Session.CreateCriteria(typeof(T));
            foreach (ICriterion criterion in criteria)
            {
                crit.Add(criterion);
            }
            return crit.UniqueResult<T>();
        }

        public T FindOne(DetachedCriteria criteria)
        {
            return criteria.GetExecutableCriteria(Session).UniqueResult<T>();
        }

        public T FindFirst(params Order[] orders)
        {
            return FindFirst(DetachedCriteria.For(typeof(T)), orders);
        }

        public T FindFirst(DetachedCriteria criteria, params Order[] orders)
        {
            IList<T> found = FindAll(criteria, 0, 1, orders);
            return found.Count > 0 ? found[0] : null;
        }

        public long Count(DetachedCriteria criteria)
        {
            return criteria.SetProjection(Projections.RowCountInt64())
                .GetExecutableCriteria(Session)
                .UniqueResult<long>();
        }

        public IList<R> ReportAll<R>(DetachedCriteria criteria, ProjectionList projectionList)
        {
            return ReportAll<R>(criteria, projectionList, null);
        }

        /// <summary>
        /// Runs the criteria with the projection. A row that already is an R (a single projected
        /// value, or object[] when R is object[]) is returned as it is; any other row is passed, in
        /// projection order, to R's constructor.
        /// </summary>
        public IList<R> ReportAll<R>(DetachedCriteria criteria, ProjectionList projectionList, params Order[] orders)
        {
            ICriteria crit = criteria.SetProjection(projectionList).GetExecutableCriteria(Session);
            AddOrders(crit, orders);
            IList<R> results = new List<R>();
            foreach (object row in crit.List())
            {
                if (row is R)
                    results.Add((R) row);
                else
                    results.Add((R) System.Activator.CreateInstance(typeof(R), row as object[] ?? new[] { row }));
            }
            return results;
        }

        private static void AddOrders(ICriteria crit, Order[] orders)
        {
            if (orders == null)
            {
                return;
            }
            foreach (Order order in orders)
            {
                if (order != null)
                    crit.AddOrder(order);
            }
        }
    }
}
