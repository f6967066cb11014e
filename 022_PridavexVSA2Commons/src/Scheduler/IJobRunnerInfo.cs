/*
 * Exposes events raised when a scheduled job starts and when it completes, with any exception.
 */
using System;
using Castle.Components.Scheduler;

namespace Pridavex.VSA2.Commons.Scheduler
{
    public interface IJobRunnerInfo
    {
        event Action<JobExecutionContext> JobStarting;
        event Action<JobExecutionContext, Exception> JobCompleted;
    }
}
