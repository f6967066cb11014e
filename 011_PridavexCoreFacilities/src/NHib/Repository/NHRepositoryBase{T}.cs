namespace Pridavex.NHib.Repository
{
    /// <summary>
    /// A repository whose entities are looked up by any key object.
    /// </summary>
    public class NHRepositoryBase<T> : NHRepositoryBase<T, object> where T : class
    {
    }
}
