/*
 * Record of an antivirus alert raised for one agent under one alarm set and alarm type, together
 * with when it was last sent; it carries data only.
 */
using System;

namespace Pridavex.Model.Antivirus.Alarm
{
    public class AVAlert
    {
        public AVAlert()
        {
        }

        public AVAlert(Agent _Agent, AVAlarmSet _AlarmSet, AlarmType _AlarmType, 
            DateTime _LastAlertTime)
        {
            this._Agent = _Agent;
            this._AlarmSet = _AlarmSet;
            this._AlarmType = _AlarmType;
            this._LastAlertTime = _LastAlertTime;
        }

        #region Hibernate Properties

        /// <summary>
        /// Id defaults to -1 rather than 0, whichever constructor builds the instance.
        /// </summary>
        private int _Id = -1;
        private Agent _Agent;
        private AVAlarmSet _AlarmSet;
        private AlarmType _AlarmType;
        /// <summary>
        /// Nullable: the parameterless constructor leaves it null, while the four-argument
        /// constructor always stores a value.
        /// </summary>
        private DateTime? _LastAlertTime;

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

        public virtual AVAlarmSet AlarmSet
        {
            get { return _AlarmSet; }
            set { _AlarmSet = value; }
        }

        public virtual AlarmType AlarmType
        {
            get { return _AlarmType; }
            set { _AlarmType = value; }
        }

        public virtual DateTime? LastAlertTime
        {
            get { return _LastAlertTime; }
            set { _LastAlertTime = value; }
        }

        #endregion

    }
}
