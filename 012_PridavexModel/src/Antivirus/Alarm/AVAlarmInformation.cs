/*
 * Carries the outcome of an alarm rule: subject, message, alarm type text, whether to create an
 * alarm, and an optional rule-specific title and message for rule-driven alarms.
 */
namespace Pridavex.Model.Antivirus.Alarm
{
    public class AVAlarmInformation
    {
        private string _Subject;
        private string _Message;
        private bool _CreateAlarm;

        //Rule driven
        private string _RuleSpecificTitle;
        private string _RuleSpecificMessage;
        private string _AlarmType;

        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
        public bool CreateAlarm
        {
            get { return _CreateAlarm; }
            set { _CreateAlarm = value; }
        }
        public string RuleSpecificTitle
        {
            get { return _RuleSpecificTitle; }
            set { _RuleSpecificTitle = value; }
        }
        public string RuleSpecificMessage
        {
            get { return _RuleSpecificMessage; }
            set { _RuleSpecificMessage = value; }
        }
        public string AlarmType
        {
            get { return _AlarmType; }
            set { _AlarmType = value; }
        }

        /// <summary>
        /// The parameters share the field names, so the this. prefix is needed to reach the fields.
        /// With this overload the rule-specific title and message stay null.
        /// </summary>
        public AVAlarmInformation(string _Subject, string _Message, string _AlarmType, bool _CreateAlarm)
        {
            this._Subject = _Subject;
            this._Message = _Message;
            this._CreateAlarm = _CreateAlarm;
            this._AlarmType = _AlarmType;
        }

        /// <summary>
        /// Used when a rule supplies its own title and message, as VirusDetectedAlarmRule does. In
        /// both constructors the flag comes after the alarm type.
        /// </summary>
        public AVAlarmInformation(string _Subject, string _Message, string _AlarmType, bool _CreateAlarm, string _RuleSpecificTitle, string _RuleSpecificMessage)
        {
            this._Subject = _Subject;
            this._Message = _Message;
            this._AlarmType = _AlarmType;
            this._RuleSpecificTitle = _RuleSpecificTitle;
            this._RuleSpecificMessage = _RuleSpecificMessage;
            this._CreateAlarm = _CreateAlarm;
        }

        /// <summary>
        /// Leaves every string null and CreateAlarm false until the setters are used.
        /// </summary>
        public AVAlarmInformation()
        { 
        }
    }
}
