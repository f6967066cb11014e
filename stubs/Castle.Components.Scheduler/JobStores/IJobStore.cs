// Stand-in for Castle.Components.Scheduler: where the scheduled jobs are kept.
using System;

namespace Castle.Components.Scheduler.JobStores
{
    public interface IJobStore
    {
        bool CreateJob(JobSpec jobSpec, CreateJobConflictAction conflictAction);
        JobSpec[] ListJobs();
        DateTime? GetNextFireTimeUtc(string jobName);
        void SetNextFireTimeUtc(string jobName, DateTime? nextFireTimeUtc);
    }
}
