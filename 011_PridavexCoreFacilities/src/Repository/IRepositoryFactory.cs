using System;

namespace Pridavex.CoreFacilities.Repository
{
    /// <summary>
    /// Makes the repository OldIoC hands out for an entity that has no registered repository.
    /// The result is castable to IRepository&lt;T&gt; (one argument) or IRepository&lt;T,TId&gt; (two).
    /// </summary>
    public interface IRepositoryFactory
    {
        object Create(Type entityType);

        object Create(Type entityType, Type idType);
    }
}
