// Stand-in for Castle.Components.Scheduler: checks the stored jobs on a timer and runs each due job on the thread pool.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Castle.Components.Scheduler.JobStores;

namespace Castle.Components.Scheduler
{
    public class DefaultScheduler : IScheduler, IDisposable
    {
        private readonly IJobStore jobStore;
        private readonly IJobRunner jobRunner;
        private static readonly TimeSpan PollInterval = TimeSpan.FromSeconds(1);
        private readonly HashSet<string> running = new HashSet<string>();
        private Timer timer;

        public DefaultScheduler(IJobStore jobStore, IJobRunner jobRunner)
        {
            this.jobStore = jobStore;
            this.jobRunner = jobRunner;
        }

        public bool CreateJob(JobSpec jobSpec, CreateJobConflictAction conflictAction)
        {
            return jobStore.CreateJob(jobSpec, conflictAction);
        }

        public string[] ListJobNames()
        {
            return jobStore.ListJobs().Select(j => j.Name).ToArray();
        }

        public void Start()
        {
            lock (running)
            {
                if (timer == null)
                    timer = new Timer(state => RunDueJobs(), null, TimeSpan.Zero, PollInterval);
            }
        }

        public void Stop()
        {
            lock (running)
            {
                if (timer != null)
                    timer.Dispose();
                timer = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void RunDueJobs()
        {
            var now = DateTime.UtcNow;
            foreach (var job in jobStore.ListJobs())
            {
                var due = jobStore.GetNextFireTimeUtc(job.Name);
                if (!due.HasValue || due.Value > now)
                    continue;
                lock (running)
                {
                    // a job still running from its last fire is not started twice
                    if (!running.Add(job.Name))
                        continue;
                }
                jobStore.SetNextFireTimeUtc(job.Name, job.Trigger.GetNextFireTimeUtc(due));
                var spec = job;
                ThreadPool.QueueUserWorkItem(state => Run(spec));
            }
        }

        private void Run(JobSpec job)
        {
            try
            {
                jobRunner.Execute(new JobExecutionContext(this, job));
            }
            catch (Exception)
            {
                // the runner reports job failures; the scheduler keeps going
            }
            finally
            {
                lock (running)
                    running.Remove(job.Name);
            }
        }
    }
}
