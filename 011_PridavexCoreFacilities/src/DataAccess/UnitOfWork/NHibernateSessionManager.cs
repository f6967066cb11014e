namespace Pridavex.DataAccess.UnitOfWork
{
    /// <summary>
    /// The session manager under its data-access name; see Pridavex.NHib.OldUnitOfWork.
    /// </summary>
    public class NHibernateSessionManager : Pridavex.NHib.OldUnitOfWork.NHibernateSessionManager
    {
        protected NHibernateSessionManager()
        {
        }
    }
}
