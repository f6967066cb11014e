namespace Pridavex.DataAccess.NHRepository
{
    /// <summary>
    /// The NHibernate repository base under its data-access name; see Pridavex.NHib.Repository.
    /// </summary>
    public class NHRepositoryBase<T, TId> : Pridavex.NHib.Repository.NHRepositoryBase<T, TId> where T : class
    {
    }
}
