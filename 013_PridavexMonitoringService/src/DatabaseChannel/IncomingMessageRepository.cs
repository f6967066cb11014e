/*
 * Data access for stored incoming messages through whichever NHibernate session the session
 * context currently holds. It needs an open current session, and it relies on the caller for
 * transactions.
 */
using System;
using System.Collections.Generic;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.NHibernate;
using NHibernate;
using NHibernate.Linq;

namespace Pridavex.Monitoring.Service.DatabaseChannel
{
    public class IncomingMessageRepository : ServiceBase, IIncomingMessageRepository
    {
        private readonly INHSessionContext sessionContext;

        private ISession Session
        {
            get { return sessionContext.Current; }
        }

        public IncomingMessageRepository(INHSessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        public void Delete(Guid id)
        {
            // The entity is loaded by its key first, because Session.Delete takes an entity
            // instance rather than an id.
            IncomingMessage incomingMessage = Session.Get<IncomingMessage>(id);
            Session.Delete(incomingMessage);
        }
        public IEnumerable<IncomingMessage> GetAll()
        {
            // Returns an NHibernate LINQ query rather than a materialized list, so each
            // enumeration runs against the database.
            return Session.Linq<IncomingMessage>();
        }
    }
}
