using System;
using Castle.Components.Scheduler;
using NHibernate;
using Pridavex.Monitoring.Service.Installation;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.Monitoring.Service
{
    /// <summary>
    /// The scheduled cleanup: removes the states of collector installations that ended more than 30 days ago.
    /// </summary>
    public class GarbageRemoval : ServiceBase, IJob
    {
        private readonly ISessionFactory nhSessionFactory;
        private readonly IClock clock;

        public GarbageRemoval(ISessionFactory nhSessionFactory, IClock clock)
        {
            this.nhSessionFactory = nhSessionFactory;
            this.clock = clock;
        }

        public bool Execute(JobExecutionContext context)
        {
            using (var session = nhSessionFactory.OpenSession())
            using (var tx = session.BeginTransaction())
            {
                var removed = session.CreateQuery("delete from InstallProgressState s where s.IsCompleted = :completed and s.Ended < :before")
                    .SetBoolean("completed", true)
                    .SetDateTime("before", clock.UtcNow.AddDays(-30))
                    .ExecuteUpdate();
                tx.Commit();
                Logger.InfoFormat("Removed {0} finished collector installation states", removed);
            }
            return true;
        }
    }
}
