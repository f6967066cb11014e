// Stand-in for Rhino Commons: RhinoTransaction over an NHibernate transaction.
using NHibernate;

namespace Rhino.Commons
{
    public class NHibernateTransactionAdapter : RhinoTransaction
    {
        private readonly ITransaction transaction;

        public NHibernateTransactionAdapter(ITransaction transaction)
        {
            this.transaction = transaction;
        }

        public void Commit()
        {
            transaction.Commit();
        }

        public void Rollback()
        {
            transaction.Rollback();
        }

        public void Dispose()
        {
            transaction.Dispose();
        }
    }
}
