// Stand-in for Rhino Commons: a unit of work over one NHibernate session.
using System;

namespace Rhino.Commons
{
    public interface IUnitOfWork : IDisposable
    {
        bool IsInActiveTransaction { get; }

        RhinoTransaction BeginTransaction();
    }
}
