using System.Collections.Generic;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model.Antivirus.Alarm;

namespace Pridavex.Model
{
    /// <summary>
    /// Repository of alarm sets, split into the sets a user can view and the sets that can be
    /// assigned.
    /// </summary>
    public interface IAVAlarmSetRepository : IRepository<AVAlarmSet>
    {

        /// <summary>
        /// Returns the alarm sets that are viewable to the user.
        /// Alarms are only "assigned" to a Set, not add
        /// directly when you create an alarm type. 
        /// </summary>
        ICollection<AVAlarmSet> FindViewable();

        /// <summary>
        /// Called by Alarm Set Assignment users control (ListView<T>)
        /// inside ASP.NET grid view cell.
        /// </summary>
        ICollection<AVAlarmSet> FindAssignable();
    }
}
