/*
 * Progress states with their own numbers from 0 to 33. 21 and 27 have no member. PENDING aliases
 * Pending even though it is declared before it, which C# allows. SUCCEEDED and Success both equal
 * Completed (4), so a Completed value may print under either name.
 */
namespace Pridavex.Model
{
    public enum ProgressStatusType
    {
        NotScheduled = 0,
        Scheduled = 1,
        Started = 2,
        Verifying = 3,
        Completed = 4,
        Failed = 5,
        Cancelled = 6,
        WaitingForService = 7,
        Upgrading = 8,
        Cancelling = 9,
        Downloading = 10,
        Error = 11,
        Executing = 12,
        Idle = 13,
        Inactive = 14,
        Initialized = 15,
        Installing = 16,
        LoggingCollectionRequested = 17,
        NoSuccessfulUpdateReceived = 18,
        None = 19,
        NotInstalled = 20,
        PENDING = Pending,
        Pending = 22,
        PendingExecution = 23,
        Queued = 24,
        Requested = 25,
        Retrying = 26,
        SUCCEEDED = Completed,
        ScheduledToExecute = 28,
        SentToEndpoint = 29,
        UNDONE = 30,
        Unknown = 31,
        InProgress = 32,
        OutOfDate = 33,
        Success = Completed,
    }
}
