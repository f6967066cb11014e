/*
 * Holds the settings that link an antivirus alarm set to an agent. These are the actions to take
 * when a rule of the set fires: raise an alarm, email the listed recipients, open a ticket, or run
 * a script on a target agent. It also keeps a day count in NotUpdatedDays. VirusDetectedAlarmRule
 * reads these flags and copies them into an alert only when an event qualifies. Clone gives a
 * shallow copy that shares every referenced object with the original.
 */
using Pridavex.Model.Antivirus;

using Pridavex.Model.Monitor;

namespace Pridavex.Model.Antivirus.Alarm
{
    public class AVAlarmSetAssignment : IMonitorSetAssignment, System.ICloneable
    {
        private int _Id;
        private bool _CreateAlarm;
        private bool _SendEmail;
        private string _EmailRecipients;
        private bool _CreateTicket;
        private bool _RunScript;
        private Script _ScriptToRun;
        private Agent _ScriptTargetAgent;
        private AVAlarmSet _AlarmSet;

        //Updated
        private int _NotUpdatedDays;

        //Agent rel
        private Agent _Agent;

        public virtual int NotUpdatedDays
        {
            get { return _NotUpdatedDays; }
            set { _NotUpdatedDays = value; }
        }


        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Like SendEmail, CreateTicket and RunScript, this only enables an action; the rule still
        /// decides per event whether the action is used.
        /// </summary>
        public virtual bool CreateAlarm
        {
            get { return _CreateAlarm; }
            set { _CreateAlarm = value; }
        }

        public virtual bool SendEmail
        {
            get { return _SendEmail; }
            set { _SendEmail = value; }
        }

        /// <summary>
        /// Passed unchanged to alert creation even when SendEmail is false.
        /// </summary>
        public virtual string EmailRecipients
        {
            get { return _EmailRecipients; }
            set { _EmailRecipients = value; }
        }

        public virtual bool CreateTicket
        {
            get { return _CreateTicket; }
            set { _CreateTicket = value; }
        }

        public virtual bool RunScript
        {
            get { return _RunScript; }
            set { _RunScript = value; }
        }

        /// <summary>
        /// Used only when RunScript is true, and a null script is sent as id 0.
        /// </summary>
        public virtual Script ScriptToRun
        {
            get { return _ScriptToRun; }
            set { _ScriptToRun = value; }
        }

        /// <summary>
        /// A null target agent is sent as id "0" when the alert is built.
        /// </summary>
        public virtual Agent ScriptTargetAgent
        {
            get { return _ScriptTargetAgent; }
            set { _ScriptTargetAgent = value; }
        }

        public virtual AVAlarmSet AlarmSet
        {
            get { return _AlarmSet; }
            set { _AlarmSet = value; }
        }

        public virtual Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }

        public virtual object Clone()
        {
            // Id is not copied, so the clone keeps the default of zero.
            IMonitorSetAssignment setAssignment = new AVAlarmSetAssignment();

            // Agent, AlarmSet, ScriptToRun and ScriptTargetAgent are copied by reference, so a
            // change to one of those objects shows through both copies.
            setAssignment.Agent = this.Agent;
            setAssignment.AlarmSet = this.AlarmSet;
            setAssignment.CreateAlarm = this.CreateAlarm;
            setAssignment.CreateTicket = this.CreateTicket;
            setAssignment.EmailRecipients = this.EmailRecipients;
            setAssignment.RunScript = this.RunScript;
            setAssignment.ScriptTargetAgent = this.ScriptTargetAgent;
            setAssignment.ScriptToRun = this.ScriptToRun;
            // NotUpdatedDays is assigned next through a cast to the concrete type.
            setAssignment.SendEmail = this.SendEmail;
            ((AVAlarmSetAssignment)setAssignment).NotUpdatedDays = this.NotUpdatedDays;

            return setAssignment;
        }

    }
}
