// Stand-in for Castle.Components.Scheduler: what a job is run with.
namespace Castle.Components.Scheduler
{
    public class JobExecutionContext
    {
        public JobExecutionContext(IScheduler scheduler, JobSpec jobSpec)
        {
            Scheduler = scheduler;
            JobSpec = jobSpec;
        }

        public IScheduler Scheduler { get; private set; }
        public JobSpec JobSpec { get; private set; }
    }
}
