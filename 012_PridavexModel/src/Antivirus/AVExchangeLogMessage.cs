/*
 * Holds one record as plain get/set properties, with no logic, validation or defaults beyond those
 * of the field types. Every property is virtual, so a subclass can override any of them.
 */
namespace Pridavex.Model.Antivirus
{
    using System;

    /// <summary>
    /// Each property reads and writes its own backing field directly. No setter checks a value or
    /// updates another field.
    /// </summary>
    public class AVExchangeLogMessage
    {
        private int _Id;
        private Agent _Agent;
        /// <summary>
        /// Day is kept as a string, separately from EventTime. Nothing in this class keeps the two
        /// consistent.
        /// </summary>
        private string _Day;
        private DateTime _EventTime;
        private int _MailboxCount;
        /// <summary>
        /// RunningTotal is a long while MailboxCount is an int. The class computes neither value.
        /// </summary>
        private long _RunningTotal;
        private AVExchangeLogMessageStatusType _Status;

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        public virtual String Day
        {
            get { return _Day; }
            set { _Day = value; }
        }

        public virtual DateTime EventTime
        {
            get { return _EventTime; }
            set { _EventTime = value; }
        }

        public virtual Int32 MailboxCount
        {
            get { return _MailboxCount; }
            set { _MailboxCount = value; }
        }

        public virtual Int64 RunningTotal
        {
            get { return _RunningTotal; }
            set { _RunningTotal = value; }
        }

        public virtual AVExchangeLogMessageStatusType Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }
}
