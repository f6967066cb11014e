/*
 * Stores a named antivirus alarm set: the alarm types it covers, its day and minute thresholds,
 * its owning user and its sharing fields. It is a plain property bag for IAVAlarmSet with no
 * validation or derived values.
 */
using System.Collections.Generic;

using Pridavex.Model.Session;
using Pridavex.Model.Antivirus;

namespace Pridavex.Model.Antivirus.Alarm
{
    public class AVAlarmSet : IAVAlarmSet
    {
        private int _Id;
        private string _Name;

        /// <summary>
        /// Not initialised here, so AlarmTypes stays null until a list is assigned. The same holds
        /// for ShareList.
        /// </summary>
        private IList<AlarmType> _AlarmTypes;

        /// <summary>
        /// NotUpdatedDays and IgnoreAdditionalAlarmMinutes are stored as given; nothing in this
        /// class checks their sign or range.
        /// </summary>
        private int _NotUpdatedDays;
        private int _IgnoreAdditionalAlarmMinutes;

        private Pridavex.Model.Session.User _Owner;
        /// <summary>
        /// ReadWrite and ShareAll are plain ints, not bools, and are stored without interpretation.
        /// </summary>
        private int _ReadWrite;
        private int _ShareAll;
        private IList<int> _ShareList;

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public virtual IList<AlarmType> AlarmTypes
        {
            get { return _AlarmTypes; }
            set { _AlarmTypes = value; }
        }

        public virtual int NotUpdatedDays
        {
            get { return _NotUpdatedDays; }
            set { _NotUpdatedDays = value; }
        }

        public virtual int IgnoreAdditionalAlarmMinutes
        {
            get { return _IgnoreAdditionalAlarmMinutes; }
            set { _IgnoreAdditionalAlarmMinutes = value; }
        }

        public virtual Pridavex.Model.Session.User Owner
        {
            get { return _Owner; }
            set { _Owner = value; }
        }

        public virtual int ReadWrite
        {
            get { return _ReadWrite; }
            set { _ReadWrite = value; }
        }

        public virtual int ShareAll
        {
            get { return _ShareAll; }
            set { _ShareAll = value; }
        }

        public virtual IList<int> ShareList
        {
            get { return _ShareList; }
            set { _ShareList = value; }
        }

    }
}
