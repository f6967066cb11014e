// Stand-in for Rhino Commons: the unit of work bound to the current thread. The program hands in its
// NHibernate session factory once at start (Initialize); each Start opens a session from it.
using System;
using NHibernate;

namespace Rhino.Commons
{
    public static class UnitOfWork
    {
        private static ISessionFactory sessionFactory;

        [ThreadStatic]
        private static NHibernateUnitOfWorkAdapter current;

        public static void Initialize(ISessionFactory factory)
        {
            sessionFactory = factory;
        }

        public static bool IsStarted
        {
            get { return current != null; }
        }

        public static ISession CurrentSession
        {
            get
            {
                if (current == null)
                    throw new InvalidOperationException("You are not in a unit of work");
                return current.Session;
            }
        }

        public static IUnitOfWork Start()
        {
            return Start(UnitOfWorkNestingOptions.ReturnExistingOrCreateUnitOfWork);
        }

        public static IUnitOfWork Start(UnitOfWorkNestingOptions nestingOptions)
        {
            if (current != null && nestingOptions == UnitOfWorkNestingOptions.ReturnExistingOrCreateUnitOfWork)
            {
                current.IncrementUsages();
                return current;
            }
            if (sessionFactory == null)
                throw new InvalidOperationException("UnitOfWork.Initialize was not called with a session factory");
            current = new NHibernateUnitOfWorkAdapter(sessionFactory.OpenSession(), current);
            return current;
        }

        internal static void DisposeUnitOfWork(NHibernateUnitOfWorkAdapter unitOfWork)
        {
            if (current == unitOfWork)
                current = unitOfWork.Previous;
        }
    }
}
