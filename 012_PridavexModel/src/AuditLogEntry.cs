/*
 * Records one audit log line: the user name, the time and the message, plus an Id.
 */
using System;

namespace Pridavex.Model
{
    public class AuditLogEntry
    {
        private int _Id;
        private string _Username;
        private DateTime _Timestamp;
        private string _Message;

        /// <summary>
        /// Leaves Id at zero, the strings null and Timestamp at DateTime.MinValue, to be filled
        /// through the setters.
        /// </summary>
        public AuditLogEntry()
        { }

        /// <summary>
        /// Fills everything but Id, which stays zero until set.
        /// </summary>
        public AuditLogEntry(string username, DateTime timestamp, string message)
        {
            _Username = username;
            _Timestamp = timestamp;
            _Message = message;
        }

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual string Username
        {
            get { return _Username; }
            set { _Username = value; }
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
