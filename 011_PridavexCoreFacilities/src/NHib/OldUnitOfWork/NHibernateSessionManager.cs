using NHibernate;

namespace Pridavex.NHib.OldUnitOfWork
{
    /// <summary>
    /// Sessions come from the Rhino.Commons unit of work. Setting UnitOfWorkFactory gives the unit of
    /// work its session factory; GetSession returns the session of the unit of work open on the thread.
    /// </summary>
    public class NHibernateSessionManager
    {
        private static readonly NHibernateSessionManager instance = new NHibernateSessionManager();

        private NHibernateUnitOfWorkFactory unitOfWorkFactory;

        protected NHibernateSessionManager()
        {
        }

        public static NHibernateSessionManager Instance
        {
            get { return instance; }
        }

        public NHibernateUnitOfWorkFactory UnitOfWorkFactory
        {
            get { return unitOfWorkFactory; }
            set
            {
                unitOfWorkFactory = value;
                Rhino.Commons.UnitOfWork.Initialize(value.SessionFactory);
            }
        }

        public static ISession GetSession()
        {
            return Rhino.Commons.UnitOfWork.CurrentSession;
        }
    }
}
