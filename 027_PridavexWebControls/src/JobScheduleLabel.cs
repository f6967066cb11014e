using System;
using System.Web.UI.WebControls;
using Pridavex.Model;
using Pridavex.Model.Session;

namespace Pridavex.Web.Controls {
    /// <summary>
    /// Like a Label, but provides static helper methods to shape how the date time is
    /// rendered.
    /// </summary>
    public class JobScheduleLabel : Label {
        /// <summary>
        /// The pattern follows the server's military time setting; for example, 14:05 gives
        /// "14:05:00 5-Mar-24" or "2:05:00 PM 5-Mar-24".
        /// </summary>
        public static string DateTimeFormatString {
            get {
                return VSAContext.Server.MilitaryTime ? "HH:mm:ss d-MMM-yy" : "h:mm:ss tt d-MMM-yy";
            }
        }

        /// <summary>
        /// Wraps the pattern for use as a bound column's format string, for example "{0:HH:mm:ss
        /// d-MMM-yy}".
        /// </summary>
        public static string DataFormatString {
            get {
                return "{0:" + DateTimeFormatString + "}";
            }
        }

        public static string FormattedNoColorDateTime(DateTime dateTime) {
            return dateTime.ToString(DateTimeFormatString);
        }

        public static string FormattedNoColorDateTime(DateTime? dateTime) {
            return !dateTime.HasValue ? "" : FormattedNoColorDateTime(dateTime.Value);
        }

        /// <summary>
        /// Times at or before comparedTo are wrapped in a pastDue span, and both sides are compared
        /// in UTC.
        /// </summary>
        public static string FormattedDateTime(DateTime dateTime, DateTime comparedTo) {
            var s = FormattedNoColorDateTime(dateTime);
            return dateTime.ToUniversalTime() <= comparedTo.ToUniversalTime() ? "<span class=\"pastDue\">" + s + "</span>" : s;
        }

        public static string FormattedDateTime(DateTime? dateTime, DateTime comparedTo) {
            return !dateTime.HasValue ? "" : FormattedDateTime(dateTime.Value, comparedTo);
        }

        public static string FormattedDateTime(DateTime dateTime) {
            return FormattedDateTime(dateTime, DateTime.Now);
        }

        public static string FormattedDateTime(DateTime? dateTime) {
            return FormattedDateTime(dateTime, DateTime.Now);
        }

        /// <summary>
        /// A null schedule renders as an empty string; skip-if-offline and recurrence text are
        /// appended after the time.
        /// </summary>
        public static string FormattedSchedule(JobSchedule schedule) {
            if (schedule == null) { return ""; }
            return string.Format(
                "{0}{1}{2}",
                FormattedDateTime(schedule.ExecutionTime),
                schedule.SkipIfOffline ? " (skip if offline)" : "",
                schedule.Recurs ? " / Recurs " + schedule.RecurString : "");
        }

        public static string FormattedSchedule(Job job) {
            return FormattedSchedule(job == null ? null : job.Schedule);
        }
    }
}
