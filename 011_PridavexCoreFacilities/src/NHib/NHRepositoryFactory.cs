using System;
using Pridavex.CoreFacilities.Repository;
using Pridavex.NHib.Repository;

namespace Pridavex.NHib
{
    /// <summary>
    /// Makes an NHRepositoryBase for an entity that has no repository of its own.
    /// </summary>
    public class NHRepositoryFactory : IRepositoryFactory
    {
        public object Create(Type entityType)
        {
            return Activator.CreateInstance(typeof(NHRepositoryBase<>).MakeGenericType(entityType));
        }

        public object Create(Type entityType, Type idType)
        {
            return Activator.CreateInstance(typeof(NHRepositoryBase<,>).MakeGenericType(entityType, idType));
        }
    }
}
