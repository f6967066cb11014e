/*
 * Stamps the current admin ID onto user-scoped entities as NHibernate inserts them. Configured
 * adds the instance to the pre-insert listeners. Each insert resolves an EventHandler from the
 * container, which reads AdminId from the scoped context.
 */
using System;
using System.Linq;
using Castle.Core;
using Castle.Windsor;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Model.Context;
using NHibernate.Cfg;
using NHibernate.Event;
using NHibernate.Persister.Entity;

namespace Pridavex.VSA2.AppServices.VSA
{
    public class ScopeEntityToUser  : INHConfigureAware, IPreInsertEventListener
    {
        private IWindsorContainer container;

        public ScopeEntityToUser(IWindsorContainer container)
        {
            this.container = container;
        }

        public void IncludeInSchema(Configuration configuration)
        {
        }

        public void Configured(Configuration cfg)
        {
            cfg.EventListeners.PreInsertEventListeners = cfg.EventListeners.PreInsertEventListeners.Concat(new IPreInsertEventListener[] {this}).ToArray();
        }
        
        public bool OnPreInsert(PreInsertEvent evt)
        {
            return container.Resolve<EventHandler>().OnPreInsert(evt);
        }

        public class EventHandler
        {
            private IScopedContext context;

            public EventHandler(IScopedContext context)
            {
                this.context = context;
            }

            public bool OnPreInsert(PreInsertEvent evt)
            {
                // Unlike the partition listener, any UserId already on the entity is overwritten
                // with the context's admin ID.
                var userScoped = evt.Entity as IUserScoped;
                if (userScoped == null) return false;

                int adminId = context.AdminId;
                // An admin ID of zero means none is set, so the insert is stopped with an
                // exception rather than saved without an owner.
                if(adminId == 0)
                {
                    throw new ApplicationException(string.Format(
    "The admin id has not been supplied the context. Unable to save object '{0}' as it must be partitioned for an admin.",userScoped));
                }
                
                // NHibernate writes from the state array, and the entity property is set as well
                // so the object in memory matches the saved row.
                Set(evt.Persister, evt.State, "UserId", adminId);
                userScoped.UserId = adminId;

                // Returning false lets the insert continue.
                return false;
            }

            private void Set(IEntityPersister persister, object[] state, string propertyName, object value)
            {
                var index = Array.IndexOf(persister.PropertyNames, propertyName);
                if (index == -1)
                    return;
                state[index] = value;
            }
        }
    }
}
