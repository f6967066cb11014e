/*
 * Contract for opening a new NHibernate session.
 */
using NHibernate;

namespace Pridavex.VSA2.Commons.NHibernate {
    public interface IScopedSessionFactory {
        ISession OpenSession();
    }
}
