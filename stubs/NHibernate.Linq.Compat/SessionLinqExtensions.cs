// Shim: NHibernate 2.x with NHibernate.Linq 1.0 queried through session.Linq<T>(); NHibernate 3.3 names it
// session.Query<T>().
using System.Linq;

namespace NHibernate.Linq
{
    public static class SessionLinqExtensions
    {
        public static IQueryable<T> Linq<T>(this ISession session)
        {
            return session.Query<T>();
        }
    }
}
