using System;
using Castle.Windsor;
using NHibernate;

namespace Pridavex.VSA2.Commons.NHibernate
{
    public class NHSessionContext : IWritableNHSessionContext
    {
        private readonly IContainerValue<ISession> holder;
        private readonly IWindsorContainer container;

        public NHSessionContext(IContainerValue<ISession> holder, IWindsorContainer container)
        {
            this.holder = holder;
            this.container = container;
        }

        public ISession Current
        {
            get { return holder.Current; }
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
            holder.Set(value);
            return value;
        }

        public void Unbind()
        {
            var session = holder.Current;
            holder.Clear();
            if (session != null && session.IsOpen)
                session.Dispose();
        }
    }
}
