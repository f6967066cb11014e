// Stand-in for Rhino Commons: runs a block in a transaction of the current unit of work
// (opening one for the block when the thread has none); an exception rolls it back.
using System;

namespace Rhino.Commons
{
    public static class With
    {
        public static void Transaction(Proc transactional)
        {
            using (IUnitOfWork unitOfWork = UnitOfWork.Start())
            {
                if (unitOfWork.IsInActiveTransaction)
                {
                    transactional();
                    return;
                }
                using (RhinoTransaction tx = unitOfWork.BeginTransaction())
                {
                    try
                    {
                        transactional();
                        tx.Commit();
                    }
                    catch
                    {
                        tx.Rollback();
                        throw;
                    }
                }
            }
        }
    }
}
