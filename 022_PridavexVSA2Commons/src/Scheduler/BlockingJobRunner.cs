using System;
using Castle.Components.Scheduler;

namespace Pridavex.VSA2.Commons.Scheduler
{
    /// <summary>
    /// Runs a job now, on the calling thread, the way the scheduler would run it.
    /// </summary>
    public class BlockingJobRunner
    {
        private readonly IJobRunner runner;

        public BlockingJobRunner(IJobRunner runner)
        {
            this.runner = runner;
        }

        public bool Execute(string jobKey)
        {
            var spec = new JobSpec(jobKey, "Run now: " + jobKey, jobKey, new PeriodicTrigger(DateTime.UtcNow, null, null));
            return runner.Execute(new JobExecutionContext(null, spec));
        }
    }
}
