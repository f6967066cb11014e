/*
 * Copies one client event into a form used for alarm processing. The constructor takes the event's
 * id, feature, time, code and four message parts, and the properties expose them. Time is stored
 * as UTC and read back as local time. Message1 is turned into a command name for command events,
 * Message joins the four parts, CodeText is filled lazily from Code, and Processed is a flag held
 * only on this object.
 */
using System;

namespace Pridavex.Model.Antivirus {
    public class AVCheckEventForAlarmsMessage {
        public AVCheckEventForAlarmsMessage() { }
        /// <summary>
        /// Time goes through the Time setter, so a value not marked Utc is treated as local and
        /// converted to UTC. CodeText and Processed are not copied, so CodeText is later derived
        /// from Code and Processed starts false.
        /// </summary>
        public AVCheckEventForAlarmsMessage(AVClientEvent original)
        {
            _Id = original.Id;
            _AVFeature = original.AVFeature;
            this.Time = original.Time;
            _Code = original.Code;
            _Message1 = original.Message1;
            _Message2 = original.Message2;
            _Message3 = original.Message3;
            _Message4 = original.Message4;
        }

        private AVFeature _AVFeature;
        private AVClientEventCode _Code;
        private string _CodeText;
        private int _Id;
        private string _Message1;
        private string _Message2;
        private string _Message3;
        private string _Message4;
        private bool _Processed;
        private DateTime _TimeUTC;
        public virtual string Message1
        {
            get
            {
                // Only command events hold a number in Message1. It is shown as the client event's
                // command-code name for that number, or as the number itself when the enum has no
                // name for it.
                if
                (
                      (Code == AVClientEventCode.CommandReceived) ||
                      (Code == AVClientEventCode.CommandProcessed)
                )
                {
                    #region CommandReceived or CommandProcessed
                    // Convert.ToInt32 throws on text that is not an integer or does not fit in an
                    // int, so such a value is returned as stored. A null Message1 converts to 0
                    // instead of throwing.
                    try
                    {
                        return ((AVClientEvent.CommandCode)Convert.ToInt32(_Message1)).ToString();
                    }
                    catch
                    {
                        return _Message1;
                    }
                    #endregion CommandReceived or CommandProcessed
                }
                else
                {
                    return _Message1;
                }
            }
            set { _Message1 = value; }
        }
        public virtual string Message2
        {
            get { return _Message2; }
            set { _Message2 = value; }
        }
        public virtual string Message3
        {
            get { return _Message3; }
            set { _Message3 = value; }
        }
        public virtual string Message4
        {
            get { return _Message4; }
            set { _Message4 = value; }
        }

        public virtual DateTime Time
        {
            get
            {
                // Same conversion as AVHistoricalEvent: local time, fractions of a second kept,
                // Unspecified kind.
                var time_ = this.TimeUTC;
                return DateTime.SpecifyKind(time_.ToLocalTime(), DateTimeKind.Unspecified);
            }
            // Local and Unspecified values are treated as local time and converted, and Utc values
            // are stored as they are, so this setter leaves UTC in TimeUTC.
            set
            {
                if (value.Kind != DateTimeKind.Utc)
                    _TimeUTC = value.ToUniversalTime();
                else
                    _TimeUTC = value;
            }
        }

        /// <summary>
        /// Reads and writes the raw value with no conversion. The Time getter treats an Unspecified
        /// value set here as UTC.
        /// </summary>
        public virtual DateTime TimeUTC
        {
            get { return _TimeUTC; }
            set { _TimeUTC = value; }
        }

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual AVClientEventCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public virtual string Message
        {
            get
            {
                // Null parts become empty text, so Message1 "A" with the others null gives "A"
                // followed by three spaces. Message1 is read through its property, so command
                // numbers appear as names.
                return Message1 + " " + Message2 + " " + Message3 + " " + Message4;
            }
        }

        public virtual AVFeature AVFeature {
            get { return _AVFeature; }
            set { _AVFeature = value; }
        }

        public virtual bool Processed
        {
            get { return _Processed; }
            set { _Processed = value; }
        }

        public virtual string CodeText
        {
            get {
                // The first read while the field is empty caches Code's name. A later change to
                // Code does not refresh it unless CodeText is first set to null or empty.
                if (String.IsNullOrEmpty(_CodeText))
                    _CodeText = Code.ToString();
                return _CodeText; 
            }
            set { _CodeText = value; }
        }
        public override string ToString()
        {
            // Time here is the local-time value, formatted with the current culture.
            return String.Format("EventToAlarmMessage [{0}] {1} {2}", Time, Code, Message);
        }
    }
}
