using NHibernate;
using System;

namespace Pridavex.VSA2.Commons.NHibernate
{
    public interface IWritableNHSessionContext : INHSessionContext
    {
        /// <summary>
        /// This allows one to specify their own transaction that they would like to use for the given moment. This will switch /back/ to
        /// the original transaction of the context after execution is completed.
        /// </summary>
        void UseSession(ISession session, Action<ISession> action);

        /// <summary>
        /// Binds the session to the context for usage within the current transaction and returns it.
        /// </summary>
        ISession Bind(ISession value);

        /// <summary>
        /// This unbinds any session from the process, for usage in things like pres
        /// </summary>
        void Unbind();
    }
}
