/*
 * Gathers what is known about one monitoring alarm: the monitor type, the agent concerned, the
 * alarm state and type, an admin id, an antivirus alarm set, the client event with its event code,
 * the monitor collection, a ticket, and the subject, message and address for an alert. Each member
 * is a private field behind a virtual get and set with no checks, so nothing keeps related fields
 * in step and whoever fills the object must do so.
 */
using System;
using Pridavex.Model.Monitor;
using Pridavex.Model.Antivirus;

namespace Pridavex.Model.Monitor
{
    /// <summary>
    /// MonitorAlarm
    /// </summary>
    public class MonitorAlarm
    {
        private int _Id;
        private MonitorType _MonitorType;
        private Pridavex.Model.Agent _Agent;
        /// <summary>
        /// Points to a MonitorAlarmState object, whose Id, Name and Description describe the state,
        /// rather than holding an enum value.
        /// </summary>
        private MonitorAlarmState _MonitorAlarmState;
        private MonitorAlarmType _AlarmType;
        /// <summary>
        /// A plain int rather than an object reference; zero when not set.
        /// </summary>
        private int _AdminId;
        /// <summary>
        /// The Alarm namespace is not among the using directives above, so the type is named in
        /// full.
        /// </summary>
        private Pridavex.Model.Antivirus.Alarm.AVAlarmSet _AlarmSet;
        private string _Message;
        /// <summary>
        /// A non-nullable DateTime, so an unset alarm reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _EventDateTime;
        /// <summary>
        /// The client event behind the alarm; its property is named MonitorLogValue, not after its
        /// AVClientEvent type.
        /// </summary>
        private AVClientEvent _MonitorLogValue;
        private string _AlertSubject;
        private MonitorCollection _MonitorCollection;
        /// <summary>
        /// Kept apart from AlarmType; setting one does not update the other.
        /// </summary>
        private AVClientEventCode _EventType;
        /// <summary>
        /// One plain string; no address format or list splitting is checked here.
        /// </summary>
        private string _AlertEmail;
        /// <summary>
        /// Null until a ticket is assigned.
        /// </summary>
        private Ticket _Ticket;
        
        /// <summary>
        /// Id
        /// </summary>
        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// MonitorType
        /// </summary>
        public virtual MonitorType MonitorType
        {
            get { return _MonitorType; }
            set { _MonitorType = value; }
        }

        /// <summary>
        /// Agent
        /// </summary>
        public virtual Pridavex.Model.Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }
        
        /// <summary>
        /// MonitorAlarmState
        /// </summary>
        public virtual MonitorAlarmState MonitorAlarmState
        {
            get { return _MonitorAlarmState; }
            set { _MonitorAlarmState = value; }
        }

        /// <summary>
        /// AlarmType
        /// </summary>
        public virtual MonitorAlarmType AlarmType
        {
            get { return _AlarmType; }
            set { _AlarmType = value; }
        }

        /// <summary>
        /// AdminID
        /// </summary>
        public virtual int AdminId
        {
            get { return _AdminId; }
            set { _AdminId = value; }
        }

        /// <summary>
        /// AlarmSet
        /// </summary>
        public virtual Pridavex.Model.Antivirus.Alarm.AVAlarmSet AlarmSet
        {
            get { return _AlarmSet; }
            set { _AlarmSet = value; }
        }

        /// <summary>
        /// Message
        /// </summary>
        public virtual string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// EventDateTime
        /// </summary>
        public virtual DateTime EventDateTime
        {
            get { return _EventDateTime; }
            set { _EventDateTime = value; }
        }

        /// <summary>
        /// AVClientEvent
        /// </summary>
        public virtual AVClientEvent MonitorLogValue
        {
            get { return _MonitorLogValue; }
            set { _MonitorLogValue = value; }
        }

        /// <summary>
        /// AlertSubject
        /// </summary>
        public virtual string AlertSubject
        {
            get { return _AlertSubject; }
            set { _AlertSubject = value; }
        }

        /// <summary>
        /// MonitorCollection
        /// </summary>
        public virtual MonitorCollection MonitorCollection
        {
            get { return _MonitorCollection; }
            set { _MonitorCollection = value; }
        }

        /// <summary>
        /// EventType
        /// </summary>
        public virtual AVClientEventCode EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }

        /// <summary>
        /// AlertEmail
        /// </summary>
        public virtual string AlertEmail
        {
            get { return _AlertEmail; }
            set { _AlertEmail = value; }
        }

        /// <summary>
        /// Ticket
        /// </summary>
        public virtual Ticket Ticket
        {
            get { return _Ticket; }
            set { _Ticket = value; }
        }
    }
}
