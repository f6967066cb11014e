using System.Collections.Generic;
using NHibernate.Criterion;

namespace Pridavex.CoreFacilities.Repository
{
    /// <summary>
    /// Static access to the repository OldIoC resolves for T (a registered one, else the one the
    /// repository factory makes).
    /// </summary>
    public static class Repository<T>
    {
        private static IRepository<T> InternalRepository
        {
            get { return OldIoC.Resolve<IRepository<T>>(); }
        }

        public static T Get(object id)
        {
            return InternalRepository.Get(id);
        }

        public static T Load(object id)
        {
            return InternalRepository.Load(id);
        }

        public static T Save(T entity)
        {
            return InternalRepository.Save(entity);
        }

        public static void Save(IEnumerable<T> entities)
        {
            InternalRepository.SaveAll(entities);
        }

        public static T SaveOrUpdate(T entity)
        {
            return InternalRepository.SaveOrUpdate(entity);
        }

        public static IList<T> FindAll(params ICriterion[] criteria)
        {
            return InternalRepository.FindAll(criteria);
        }

        public static IList<T> FindAll(DetachedCriteria criteria, params Order[] orders)
        {
            return InternalRepository.FindAll(criteria, orders);
        }

        public static IList<T> FindAll(DetachedCriteria criteria, int firstResult, int maxResults, params Order[] orders)
        {
            return InternalRepository.FindAll(criteria, firstResult, maxResults, orders);
        }

        public static IList<T> FindAll(string namedQuery, params QueryParameter[] parameters)
        {
            return InternalRepository.FindAll(namedQuery, parameters);
        }

        public static T FindOne(params ICriterion[] criteria)
        {
            return InternalRepository.FindOne(criteria);
        }

        public static T FindOne(DetachedCriteria criteria)
        {
            return InternalRepository.FindOne(criteria);
        }

        public static T FindFirst(params Order[] orders)
        {
            return InternalRepository.FindFirst(orders);
        }

        public static T FindFirst(DetachedCriteria criteria, params Order[] orders)
        {
            return InternalRepository.FindFirst(criteria, orders);
        }

        public static IList<R> ReportAll<R>(DetachedCriteria criteria, ProjectionList projectionList)
        {
            return InternalRepository.ReportAll<R>(criteria, projectionList);
        }
    }
}
