using System;
using Castle.Components.Scheduler;
using Castle.Core.Logging;
using Castle.MicroKernel;

namespace Pridavex.VSA2.Commons.Scheduler
{
    /// <summary>
    /// Runs a job on the calling thread: resolves it by its job key and tells the job modules
    /// before and after it runs.
    /// </summary>
    public class SimpleJobRunner : IJobRunner, IJobRunnerInfo
    {
        private readonly IJobFactory jobFactory;
        private readonly IKernel kernel;
        private readonly object initLock = new object();
        private bool modulesStarted;
        private ILogger logger = NullLogger.Instance;

        public SimpleJobRunner(IJobFactory jobFactory, IKernel kernel)
        {
            this.jobFactory = jobFactory;
            this.kernel = kernel;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public event Action<JobExecutionContext> JobStarting;
        public event Action<JobExecutionContext, Exception> JobCompleted;

        public bool Execute(JobExecutionContext context)
        {
            StartModules();

            Logger.DebugFormat("Running job '{0}' ({1})", context.JobSpec.Name, context.JobSpec.JobKey);
            var starting = JobStarting;
            if (starting != null)
                starting(context);

            Exception failure = null;
            var job = jobFactory.GetJob(context.JobSpec.JobKey);
            try
            {
                return job.Execute(context);
            }
            catch (Exception e)
            {
                failure = e;
                Logger.Error(string.Format("Job '{0}' failed", context.JobSpec.Name), e);
                throw;
            }
            finally
            {
                var completed = JobCompleted;
                if (completed != null)
                    completed(context, failure);
                kernel.ReleaseComponent(job);
            }
        }

        // the modules are resolved at the first run: they may need what is registered after the runner
        private void StartModules()
        {
            lock (initLock)
            {
                if (modulesStarted)
                    return;
                foreach (var module in kernel.ResolveAll<IJobModule>())
                    module.Init(this);
                modulesStarted = true;
            }
        }
    }
}
