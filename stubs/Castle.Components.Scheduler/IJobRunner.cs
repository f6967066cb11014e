// Stand-in for Castle.Components.Scheduler: runs one job for the scheduler.
namespace Castle.Components.Scheduler
{
    public interface IJobRunner
    {
        bool Execute(JobExecutionContext context);
    }
}
