using System.Collections.Generic;

namespace Pridavex.CoreFacilities.Repository
{
    /// <summary>
    /// A repository whose entities are looked up by a typed key.
    /// </summary>
    public interface IRepository<T, TId> : IRepository<T>
    {
        T Get(TId id);

        T Load(TId id);

        ICollection<T> GetAll(ICollection<TId> ids);
    }
}
