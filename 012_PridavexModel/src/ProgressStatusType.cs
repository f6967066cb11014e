namespace Pridavex.Model
{
    public enum ProgressStatusType
    {
        /// <summary>
        /// NotScheduled is the default value 0.
        /// </summary>
        NotScheduled = 0,
        Scheduled = 1,
        Started = 2,
        Verifying = 3,
        Completed = 4,
        Failed = 5,
        Cancelled = 6,
        WaitingForService = 7,
        Upgrading = 8,
    }
}
