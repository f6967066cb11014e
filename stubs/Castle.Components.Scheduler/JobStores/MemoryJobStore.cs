// Stand-in for Castle.Components.Scheduler: keeps the jobs and their next fire times in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Castle.Components.Scheduler.JobStores
{
    public class MemoryJobStore : IJobStore
    {
        private readonly Dictionary<string, JobSpec> jobs = new Dictionary<string, JobSpec>();
        private readonly Dictionary<string, DateTime?> nextFireTimes = new Dictionary<string, DateTime?>();

        public bool CreateJob(JobSpec jobSpec, CreateJobConflictAction conflictAction)
        {
            lock (jobs)
            {
                if (jobs.ContainsKey(jobSpec.Name))
                {
                    if (conflictAction == CreateJobConflictAction.Ignore)
                        return false;
                    if (conflictAction == CreateJobConflictAction.Throw)
                        throw new InvalidOperationException("A job named '" + jobSpec.Name + "' already exists.");
                }
                jobs[jobSpec.Name] = jobSpec;
                nextFireTimes[jobSpec.Name] = jobSpec.Trigger.GetNextFireTimeUtc(null);
                return true;
            }
        }

        public JobSpec[] ListJobs()
        {
            lock (jobs)
                return jobs.Values.ToArray();
        }

        public DateTime? GetNextFireTimeUtc(string jobName)
        {
            lock (jobs)
                return nextFireTimes.ContainsKey(jobName) ? nextFireTimes[jobName] : null;
        }

        public void SetNextFireTimeUtc(string jobName, DateTime? nextFireTimeUtc)
        {
            lock (jobs)
                nextFireTimes[jobName] = nextFireTimeUtc;
        }
    }
}
