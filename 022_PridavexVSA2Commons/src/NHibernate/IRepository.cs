/*
 * Generic persistence contract for T: get, save, update and delete by id or object, or query all
 * rows.
 */
using System.Linq;

namespace Pridavex.VSA2.Commons.NHibernate
{
    public interface IRepository<T>
    {
        void Delete(object id);
        void Update(object obj);
        T Get(object id);
        void Save(T obj);
        IQueryable<T> GetAll();
    }
}
