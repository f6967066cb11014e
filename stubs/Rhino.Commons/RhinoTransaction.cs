// Stand-in for Rhino Commons: the transaction a unit of work begins.
using System;

namespace Rhino.Commons
{
    public interface RhinoTransaction : IDisposable
    {
        void Commit();
        void Rollback();
    }
}
