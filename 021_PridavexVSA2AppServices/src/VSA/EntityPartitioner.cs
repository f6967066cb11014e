/*
 * Stamps the current partition ID onto partitioned entities just before NHibernate inserts them.
 * Configured adds this singleton to the pre-insert listeners. Each insert then asks the container
 * for an EventHandler, which reads the partition from the scoped context.
 */
using System;
using System.Linq;
using Castle.Core;
using Castle.Windsor;
using Pridavex.VSA2.Commons.VSA;
using NHibernate.Cfg;
using NHibernate.Event;
using NHibernate.Persister.Entity;

namespace Pridavex.VSA2.AppServices.VSA
{
    [Singleton]
    public class EntityPartitioner  : INHConfigureAware, IPreInsertEventListener
    {
        private IWindsorContainer container;

        public EntityPartitioner(IWindsorContainer container)
        {
            this.container = container;
        }

        public void IncludeInSchema(Configuration configuration)
        {
        }

        public void Configured(Configuration cfg)
        {
            // Appends rather than replaces, so listeners already registered keep running ahead of
            // this one.
            cfg.EventListeners.PreInsertEventListeners = cfg.EventListeners.PreInsertEventListeners.Concat(new IPreInsertEventListener[] {this}).ToArray();
        }
        
        public bool OnPreInsert(PreInsertEvent evt)
        {
            // Resolving the handler on each insert means its IScopedContext comes from the
            // container at that moment rather than being fixed in the singleton.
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
                var partitioned = evt.Entity as IPartitioned;
                if (partitioned == null) return false;
                // A positive partition ID is kept as it is; zero or a negative value is replaced
                // from the context.
                if(partitioned.PartitionId > 0)
                {
                    // It has been specifically set already.
                    return false;
                }

                decimal partitionId = context.PartitionId;
                if(partitionId == 0)
                {
                    throw new ApplicationException(string.Format(
    "The partition id has not been supplied the context. Unable to save object '{0}' as it must be partitioned.",partitioned));
                }
                
                // NHibernate writes the row from the state array, so that is changed for the
                // insert. The entity property is set too, so the object in memory matches the row.
                Set(evt.Persister, evt.State, "PartitionId", partitionId);
                partitioned.PartitionId = partitionId;

                // Returning false lets the insert go ahead; true would veto it.
                return false;
            }

            /// <summary>
            /// Looks the property up by name; for an entity type without a PartitionId property,
            /// the state array is left untouched.
            /// </summary>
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
