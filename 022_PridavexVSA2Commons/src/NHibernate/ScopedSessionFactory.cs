using System.Diagnostics;
using Castle.Windsor;
using NHibernate;

namespace Pridavex.VSA2.Commons.NHibernate
{
    public class ScopedSessionFactory : IScopedSessionFactory
    {
        private readonly IWindsorContainer container;
        private ISessionFactory factory;

        public ScopedSessionFactory(ISessionFactory session, IWindsorContainer container)
        {
            this.factory = session;
            this.container = container;
        }

        public ISession OpenSession()
        {
            ISession session = factory.OpenSession();
            session.FlushMode = global::NHibernate.FlushMode.Commit;
            NotifyCreated(session);
            return session;
        }

        protected void NotifyCreated(ISession session)
        {
            //if our stack trace shows that we are being called from within the scopes method, then we need to not do anything
            //or we get into a recursion issue.
            StackTrace st = new StackTrace(1, false);
            if (st.ToString().Contains("ScopedSessionFactory.NotifyCreated"))
                return;

            //elsewhere, notify the scopes that there is a new session created for them to bind to.
            var scopers = this.container.ResolveAll<INHSessionScoper>();
            foreach (var scoper in scopers)
                scoper.Scope(session);
        }
    }
}
