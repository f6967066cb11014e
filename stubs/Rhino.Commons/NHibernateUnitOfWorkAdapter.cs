// Stand-in for Rhino Commons: a unit of work owning one NHibernate session, nested over the one it replaced.
using System;
using NHibernate;

namespace Rhino.Commons
{
    public class NHibernateUnitOfWorkAdapter : IUnitOfWork
    {
        private readonly ISession session;
        private readonly NHibernateUnitOfWorkAdapter previous;
        private int usageCount = 1;

        public NHibernateUnitOfWorkAdapter(ISession session, NHibernateUnitOfWorkAdapter previous)
        {
            this.session = session;
            this.previous = previous;
        }

        public ISession Session
        {
            get { return session; }
        }

        public NHibernateUnitOfWorkAdapter Previous
        {
            get { return previous; }
        }

        public bool IsInActiveTransaction
        {
            get { return session.Transaction != null && session.Transaction.IsActive; }
        }

        public RhinoTransaction BeginTransaction()
        {
            return new NHibernateTransactionAdapter(session.BeginTransaction());
        }

        internal void IncrementUsages()
        {
            usageCount++;
        }

        public void Dispose()
        {
            usageCount--;
            if (usageCount > 0)
                return;
            UnitOfWork.DisposeUnitOfWork(this);
            session.Dispose();
        }
    }
}
