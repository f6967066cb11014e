using System;
using Castle.Windsor;
using NHibernate;

namespace Pridavex.VSA2.Commons.NHibernate
{
    public class NHSessionContext : IWritableNHSessionContext
    {
        private readonly IWindsorContainer container;

        public NHSessionContext(IWindsorContainer container)
        {
            this.container = container;
        }

        // the session holder of the calling thread (or web request), not of the one that made this context
        private IContainerValue<ISession> Holder
        {
            get { return container.Resolve<IContainerValue<ISession>>(); }
        }

        public ISession Current
        {
            // a session disposed while bound counts as none, so the thread's next unit of work binds a fresh one
            get { var session = Holder.Current; return session != null && session.IsOpen ? session : null; }
        }

        public void Transaction(Action<ISession> action)
        {
            var session = Current;
            using (var transaction = session.BeginTransaction())
            {
                action(session);
                transaction.Commit();
            }
        }

        public void Scope()
        {
            foreach (var scoper in container.ResolveAll<INHSessionScoper>())
                scoper.Scope(Current);
        }

        public void Unscope()
        {
            foreach (var filterName in Current.SessionFactory.DefinedFilterNames)
                Current.DisableFilter(filterName);
        }

        public void UseSession(ISession session, Action<ISession> action)
        {
            var holder = Holder;
            var previous = holder.Current;
            holder.Set(session);
            try
            {
                action(session);
            }
            finally
            {
                holder.Set(previous);
            }
        }

        public ISession Bind(ISession value)
        {
            Holder.Set(value);
            return value;
        }

        public void Unbind()
        {
            var holder = Holder;
            var session = holder.Current;
            holder.Clear();
            if (session != null && session.IsOpen)
                session.Dispose();
        }
    }
}
