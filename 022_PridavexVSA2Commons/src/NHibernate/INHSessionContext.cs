/*
 * Contract for a current NHibernate session that runs actions in a transaction and can be scoped
 * or unscoped.
 */
using NHibernate;
using System;

namespace Pridavex.VSA2.Commons.NHibernate
{
    public interface INHSessionContext
    {
        ISession Current { get; }

        void Transaction(Action<ISession> action);

        void Scope();
        void Unscope();
    }
}
