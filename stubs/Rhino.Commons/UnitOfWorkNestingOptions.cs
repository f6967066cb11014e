// Stand-in for Rhino Commons: how UnitOfWork.Start treats a unit of work already open on the thread.
namespace Rhino.Commons
{
    public enum UnitOfWorkNestingOptions
    {
        ReturnExistingOrCreateUnitOfWork,
        CreateNewOrNestUnitOfWork
    }
}
