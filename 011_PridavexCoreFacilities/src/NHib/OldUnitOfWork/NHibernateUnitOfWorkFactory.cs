using NHibernate;

namespace Pridavex.NHib.OldUnitOfWork
{
    /// <summary>
    /// Holds the session factory the program built; NHibernateSessionManager hands it to the
    /// unit of work.
    /// </summary>
    public class NHibernateUnitOfWorkFactory
    {
        private ISessionFactory sessionFactory;

        public ISessionFactory SessionFactory
        {
            get { return sessionFactory; }
        }

        public void RegisterSessionFactory(ISessionFactory factory)
        {
            sessionFactory = factory;
        }
    }
}
