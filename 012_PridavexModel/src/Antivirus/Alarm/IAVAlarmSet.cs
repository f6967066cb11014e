using System;
using System.Collections.Generic;

namespace Pridavex.Model.Antivirus.Alarm
{
    public interface IAVAlarmSet
    {
        #region Data Properties

        /// <summary>ID property for the AlarmSet class.</summary>
        Int32 Id { get; set; }

        /// <summary>Name property for the AlarmSet class.</summary>
        String Name { get; set; }

        /// <summary>AlarmTypes property for the AlarmSet class.</summary>
        IList<AlarmType> AlarmTypes { get; set; }

        /// <summary>NotUpdatedDays property for the AlarmSet class.</summary>
        Int32 NotUpdatedDays { get; set; }

        /// <summary>
        /// Suppresses repeated alarms from the same set for this many minutes.
        /// </summary>
        Int32 IgnoreAdditionalAlarmMinutes { get; set; }
        #endregion
    }
}
