/*
 * Entity that holds one serialized bus message, keyed by a Guid, as stored by the database
 * channel.
 */
using System;

namespace Pridavex.Monitoring.Service.DatabaseChannel
{
    public class IncomingMessage
    {
        private string serializedMessage;
        private Guid id;
        
        /// <summary>
        /// The parameterless constructor and the virtual members with protected setters let
        /// NHibernate build and populate instances.
        /// </summary>
        protected IncomingMessage() { }

        public IncomingMessage(string serializedMessage)
        {
            this.serializedMessage = serializedMessage;
        }

        public IncomingMessage(Guid id, string serializedMessage)
        {
            this.serializedMessage = serializedMessage;
            this.id = id;
        }

        public virtual Guid Id
        {
            get { return id; }
            protected set { id = value; }
        }

        public virtual string SerializedMessage
        {
            get { return serializedMessage; }
            protected set { serializedMessage = value; }
        }

        public override string  ToString()
        {
            return string.Format("Id: {0}, SerializedMessage: {1}", id, serializedMessage);
        }
    }
}
