/*
 * Contract whose Scope receives the sessions ScopedSessionFactory opens, so it can bind them.
 */
using NHibernate;

namespace Pridavex.VSA2.Commons.NHibernate
{
    public interface INHSessionScoper
    {
        void Scope(ISession session);
    }
}
