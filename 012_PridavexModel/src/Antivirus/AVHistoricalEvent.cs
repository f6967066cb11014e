/*
 * Holds one stored antivirus event with its feature, time, code, code text and four message parts.
 * Time is kept as UTC in TimeUTC and shown as local time through Time, and Message joins the
 * message parts. For command events, RefreshCodeText uses the nested command enum to replace a
 * numeric Message1 with the command's name, and it also resets CodeText from Code.
 */
using System;

namespace Pridavex.Model.Antivirus {
    public class AVHistoricalEvent {
        public AVHistoricalEvent() { }
        /// <summary>
        /// The timestamp goes through the Time setter, so a value not marked Utc is treated as
        /// local and converted. The code text is stored as given, not derived from the code.
        /// </summary>
        public AVHistoricalEvent(AVFeature avFeature, DateTime timeStamp, AVClientEventCode code, string CodeText, string message1, string message2, string message3, string message4)
        {
            this._AVFeature = avFeature;
            this.Time = timeStamp;
            this._Code = code;
            this._CodeText = CodeText;
            this._Message1 = message1;
            this._Message2 = message2;
            this._Message3 = message3;
            this._Message4 = message4;
        }

        /// <summary>
        /// Values run one after another from 197, so START_MAIL_MONITOR is 198, LOAD_XML_CONFIG is
        /// 201 and REINITIALIZE is 215. Inserting or reordering members shifts every later value.
        /// </summary>
        public enum CommandCode : int
        {
            STOP_MAIL_MONITOR = 197,
            START_MAIL_MONITOR,
            STOP_FILE_MONITOR,
            START_FILE_MONITOR,
            LOAD_XML_CONFIG,
            START_FULL_SCAN,
            CANCEL_FULL_SCAN,
            DELETE_THREAT,
            CLEAN_THREAT,
            RESTORE_THREAT,
            QUARANTINE_THREAT,
            SET_LICENSE,
            UPDATE_SIGNATURES,
            INSTALL_AVG8,
            DELETE_FROM_DISK,
            HEAL_THREAT,
            INSTALL_EXCHANGE_AVG8,
            EMPTY_VIRUS_VAULT,
            REINITIALIZE
        }

        private AVFeature _AVFeature;
        private AVClientEventCode _Code;
        private string _CodeText;
        private int _Id;
        private string _Message1;
        private string _Message2;
        private string _Message3;
        private string _Message4;
        private DateTime _TimeUTC;
        public virtual string Message1
        {
            get { return _Message1; }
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

        public virtual AVFeature AVFeature
        {
            get { return _AVFeature; }
            set { _AVFeature = value; }
        }

        public virtual string CodeText
        {
            get { return _CodeText; }
            set { _CodeText = value; }
        }

        public virtual DateTime Time
        {
            get
            {
                // Converts stored UTC to local time, keeping fractions of a second. The result is
                // marked Unspecified.
                var time_ = this.TimeUTC;
                return DateTime.SpecifyKind(time_.ToLocalTime(), DateTimeKind.Unspecified);
            }
            set
            {
                // Local and Unspecified values are treated as local time and converted to UTC. Utc
                // values are stored unchanged.
                if (value.Kind != DateTimeKind.Utc)
                    _TimeUTC = value.ToUniversalTime();
                else
                    _TimeUTC = value;
            }
        }

        public virtual string Message
        {
            get
            {
                // Null message parts become empty text, so only their separating spaces remain.
                return Message1 + " " + Message2 + " " + Message3 + " " + Message4;
            }
        }


        /// <summary>
        /// Overwrites CodeText with Code's name, replacing any text given to the constructor. For a
        /// command event, Message1 "201" becomes "LOAD_XML_CONFIG". A second call leaves that name
        /// as it is, because the name is not an integer and the conversion throws into the empty
        /// catch. A number with no member, such as "5", stays "5", and a null Message1 converts to
        /// 0 and becomes "0".
        /// </summary>
        protected void RefreshCodeText()
        {
            _CodeText = Code.ToString();

            if
            (
                  (Code == AVClientEventCode.CommandReceived) ||
                  (Code == AVClientEventCode.CommandProcessed)
            )
            {
                try
                {
                    _Message1 = ((CommandCode)Convert.ToInt32(_Message1)).ToString();
                }
                catch
                {
                    // Do Nothing
                }
            }
        }


        public override string ToString()
        {
            // Reads AVFeature.AgentId, so AVFeature must be set before formatting or a
            // NullReferenceException is thrown.
            return string.Format("Event #{0} [{1}] {2} {3} ({4})",
                                    Id, Time, this.AVFeature.AgentId, Code, Message);
        }

    }

}
