namespace Pridavex.VSA2.Commons.Scheduler
{
    /// <summary>
    /// A job module that does nothing.
    /// </summary>
    public class DummyJobModule : IJobModule
    {
        public void Init(IJobRunnerInfo runner)
        {
        }

        public void Stop()
        {
        }
    }
}
