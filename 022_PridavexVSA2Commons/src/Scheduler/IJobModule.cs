/*
 * Contract for a job module that is initialized with runner info and stopped.
 */
namespace Pridavex.VSA2.Commons.Scheduler
{
    public interface IJobModule
    {
        void Init(IJobRunnerInfo runner);
        void Stop();
    }
}
