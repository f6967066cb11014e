// Stand-in for Castle.Components.Scheduler: resolves the job registered in Windsor under the job key.
using Castle.MicroKernel;

namespace Castle.Components.Scheduler.WindsorExtension
{
    public class WindsorJobFactory : IJobFactory
    {
        private readonly IKernel kernel;

        public WindsorJobFactory(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public IJob GetJob(string jobKey)
        {
            return (IJob)kernel.Resolve(jobKey, typeof(IJob));
        }
    }
}
