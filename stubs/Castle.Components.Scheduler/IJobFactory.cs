// Stand-in for Castle.Components.Scheduler: makes the job for a job key.
namespace Castle.Components.Scheduler
{
    public interface IJobFactory
    {
        IJob GetJob(string jobKey);
    }
}
