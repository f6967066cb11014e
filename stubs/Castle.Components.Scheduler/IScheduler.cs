// Stand-in for Castle.Components.Scheduler: the scheduler.
namespace Castle.Components.Scheduler
{
    public interface IScheduler
    {
        bool CreateJob(JobSpec jobSpec, CreateJobConflictAction conflictAction);
        string[] ListJobNames();
        void Start();
        void Stop();
    }
}
