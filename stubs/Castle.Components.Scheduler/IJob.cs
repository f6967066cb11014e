// Stand-in for Castle.Components.Scheduler: a job run by the scheduler.
namespace Castle.Components.Scheduler
{
    public interface IJob
    {
        bool Execute(JobExecutionContext context);
    }
}
