using System;

namespace Pridavex.Model.Antivirus
{
	/// <summary>
	///   A Scan is a summary of a scan.  The details of what was scanned are
    ///   contained in a different object.
	/// </summary>
	public class AVScan
	{
        /// <summary>
        /// The numeric values are part of the persisted and exchanged state, so members must not be
        /// renumbered or reordered.
        /// </summary>
        public enum ScanResultStatus
        {
            NotStarted = 0,
            ScriptExecuted = 1,
            Started = 2,
            Failed = 3,
            Completed = 4,
            Cancelling = 5,     // A command to stop the running scan has been sent.
            CancelScriptExecuted = 6,
            Cancelled = 7,
            Aborted = 8,
            CompletedNoConflict = 9,
            Error = 10,
            None = 11,
            PendingScan = 12,
            Running = 13,
            ScanStarted = 14,
            Scanning = 15,
        }

        private DateTime? _BeganAt;
        private DateTime? _EndedAt;
        private ScanResultStatus _Status;

        public virtual DateTime? BeganAt
        {
            get { return _BeganAt; }
            set { _BeganAt = value; }
        }

        public virtual DateTime? EndedAt
        {
            get { return _EndedAt; }
            set { _EndedAt = value; }
        }

        public virtual ScanResultStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
	}
}
