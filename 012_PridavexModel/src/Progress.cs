using System;

namespace Pridavex.Model
{
    /// <summary>
    /// Progress object
    /// </summary>
    public class Progress
    {
        private Nullable<DateTime> _ScheduledAt;
        /// <summary>
        /// A new Progress starts as None, which is neither scheduled nor in progress.
        /// </summary>
        private ProgressStatusType _Status = ProgressStatusType.None;
        private Nullable<DateTime> _StartedAt;
        private Nullable<DateTime> _VerifyingSince;
        private Nullable<DateTime> _EndedAt;
        private Nullable<DateTime> _Timestamp;
        private String _FailureMessage;         

        /// <summary>
        /// Date the Status changed back to Schedule
        /// </summary>
        public virtual Nullable<DateTime> ScheduledAt
        {
            get { return _ScheduledAt; }
            set { _ScheduledAt = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        public virtual ProgressStatusType Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Changing in the time when the Status changed from <b>Schedule</b> to <b>Started</b>
        /// </summary>
        public virtual Nullable<DateTime> StartedAt
        {
            get { return _StartedAt; }
            set { _StartedAt = value; }
        }

        /// <summary>
        /// Time when the Status changed from <b>lastmodified</b> to <b>Verifying</b>.
        /// </summary>
        public virtual Nullable<DateTime> VerifyingSince
        {
            get { return _VerifyingSince; }
            set { _VerifyingSince = value; }
        }

        /// <summary>
        /// Time when status was changed to<b>Failed</b> or <b>Completed</b>.        
        /// </summary>
        public virtual Nullable<DateTime> EndedAt
        {
            get { return _EndedAt; }
            set { _EndedAt = value; }
        }


        /// <summary>
        /// Message about the reason for the <b>Failed</b> status.
        /// </summary>
        public virtual string FailureMessage
        {
            get { return _FailureMessage; }
            set { _FailureMessage = value; }
        }

        /// <summary>
        /// Timestamp of the last status switch.
        /// </summary>
        public Nullable<DateTime> Timestamp
        {
            get { return _Timestamp; }
            set { _Timestamp = value; }
        }

        /// <summary>
        /// Gets the value indicateing if the task is scheduled or in progress (is not done yet)
        /// </summary>
        public bool ScheduledOrInProgress
        {
            get
            {
                // True for Scheduled, Started and Verifying. False for None, Failed and Completed.
                return this.InProgress || Status == ProgressStatusType.Scheduled;
            }
        }

        /// <summary>
        /// Gets the value idicateng if the task is in progress (is not pending)
        /// </summary>
        public bool InProgress
        {
            get
            {
                return this.Status == ProgressStatusType.Started || this.Status == ProgressStatusType.Verifying;
            }
        }

        /// <summary>
        /// Updates only Status and Timestamp. ScheduledAt, StartedAt, VerifyingSince and EndedAt
        /// are not set here and must be kept up to date by the caller.
        /// </summary>
        public void ChangeStatus(ProgressStatusType status, DateTime timestamp)
        {
            Status = status;
            Timestamp = timestamp;
        }

        public void ChangeStatus(ProgressStatusType status)
        {
            // Uses the local time, not UTC.
            ChangeStatus(status, DateTime.Now);
        }
    }
}
