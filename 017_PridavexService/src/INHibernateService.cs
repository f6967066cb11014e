/*
 * Extends IService with a settable NHibernate session, exposed as Persister.
 */
using NHibernate;

namespace Pridavex.Service {
    public interface INHibernateService : IService {
        ISession Persister { get; set; }
    }
}
