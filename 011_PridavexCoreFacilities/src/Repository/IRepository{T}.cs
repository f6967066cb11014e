using System.Collections.Generic;
using NHibernate.Criterion;

namespace Pridavex.CoreFacilities.Repository
{
    /// <summary>
    /// Persistence of one entity type. Finders return the matching entities in a new list; a
    /// maxResults of zero or less means no limit.
    /// </summary>
    public interface IRepository<T>
    {
        T Get(object id);

        T Load(object id);

        void Delete(T entity);

        T Save(T entity);

        void SaveAll(IEnumerable<T> entities);

        T SaveOrUpdate(T entity);

        IList<T> FindAll(params ICriterion[] criteria);

        IList<T> FindAll(Order order, params ICriterion[] criteria);

        IList<T> FindAll(DetachedCriteria criteria, params Order[] orders);

        IList<T> FindAll(DetachedCriteria criteria, int firstResult, int maxResults, params Order[] orders);

        IList<T> FindAll(string namedQuery, params QueryParameter[] parameters);

        IList<T> FindAll(int firstResult, int maxResults, string namedQuery, params QueryParameter[] parameters);

        T FindOne(params ICriterion[] criteria);

        T FindOne(DetachedCriteria criteria);

        T FindFirst(params Order[] orders);

        T FindFirst(DetachedCriteria criteria, params Order[] orders);

        long Count(DetachedCriteria criteria);

        IList<R> ReportAll<R>(DetachedCriteria criteria, ProjectionList projectionList);

        IList<R> ReportAll<R>(DetachedCriteria criteria, ProjectionList projectionList, params Order[] orders);
    }
}
