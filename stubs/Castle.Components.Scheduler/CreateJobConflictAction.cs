// Stand-in for Castle.Components.Scheduler: what CreateJob does when the name is taken.
namespace Castle.Components.Scheduler
{
    public enum CreateJobConflictAction
    {
        Ignore,
        Replace,
        Throw
    }
}
