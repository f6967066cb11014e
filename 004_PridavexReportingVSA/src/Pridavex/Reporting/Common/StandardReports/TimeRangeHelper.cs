using Pridavex.AppFoundation.Common;
using Pridavex.AppFoundation.Presentation;
using Pridavex.Model.CoreModels;

namespace Pridavex.Reporting.Common.StandardReports
{
    /// <summary>
    /// Enables the fields the record's time range type needs: the start and end dates for a
    /// custom range, the number of days for a last-days range, neither for the fixed ranges.
    /// </summary>
    public class TimeRangeHelper
    {
        public const string TimeRangeTypeField = "TimeRangeType";
        public const string Custom = "Custom";
        public const string LastDays = "LastDays";

        public void HandleTimeRangeTypeChange(ViewControlCollection controls, DataRecord record, bool hasNumberOfDays)
        {
            string timeRangeType = record.GetDataField(TimeRangeTypeField).FieldValue[0].value;
            SetDisabled(controls.Find<ViewIntegerField>("NumberOfDays"), !(hasNumberOfDays && timeRangeType == LastDays));
            SetDisabled(controls.Find<ViewDateTimeField>("StartDateTime"), timeRangeType != Custom);
            SetDisabled(controls.Find<ViewDateTimeField>("EndDateTime"), timeRangeType != Custom);
        }

        private static void SetDisabled(ViewField field, bool disabled)
        {
            if (field != null)
            {
                field.disabled = disabled;
            }
        }
    }
}
