using System;
using Castle.Components.Scheduler;
using Castle.Windsor;
using Pridavex.VSA2.Commons.NHibernate;

namespace Pridavex.VSA2.Commons.Scheduler
{
    /// <summary>
    /// Binds a scoped session to the running job's thread and closes it when the job ends.
    /// </summary>
    public class NHibernateSessionJobModule : IJobModule
    {
        private readonly IWindsorContainer container;
        private IJobRunnerInfo runner;

        public NHibernateSessionJobModule(IWindsorContainer container)
        {
            this.container = container;
        }

        public void Init(IJobRunnerInfo runner)
        {
            this.runner = runner;
            runner.JobStarting += JobStarting;
            runner.JobCompleted += JobCompleted;
        }

        public void Stop()
        {
            if (runner == null)
                return;
            runner.JobStarting -= JobStarting;
            runner.JobCompleted -= JobCompleted;
        }

        private void JobStarting(JobExecutionContext context)
        {
            var nhContext = container.Resolve<IWritableNHSessionContext>();
            nhContext.Bind(container.Resolve<IScopedSessionFactory>().OpenSession());
        }

        private void JobCompleted(JobExecutionContext context, Exception failure)
        {
            container.Resolve<IWritableNHSessionContext>().Unbind();
        }
    }
}
