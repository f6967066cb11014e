/*
 * Records one configuration audit line, shaped like AuditLogEntry but tied to an agent string
 * instead of a user name.
 */
using System;

namespace Pridavex.Model
{
    public class ConfigAuditLogEntry
    {
        private int _Id;
        private string _AgentId;
        private DateTime _Timestamp;
        private string _Message;

        /// <summary>
        /// Leaves every field at its default: zero, null or DateTime.MinValue.
        /// </summary>
        public ConfigAuditLogEntry()
        { }

        /// <summary>
        /// The agentFullName argument is stored unchanged as AgentId; Id stays zero until set.
        /// </summary>
        public ConfigAuditLogEntry(string agentFullName, DateTime timestamp, string message)
        {
            _AgentId = agentFullName;
            _Timestamp = timestamp;
            _Message = message;
        }

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual string AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }

        public virtual DateTime Timestamp
        {
            get { return _Timestamp; }
            set { _Timestamp = value; }
        }

        public virtual string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

    }
}
