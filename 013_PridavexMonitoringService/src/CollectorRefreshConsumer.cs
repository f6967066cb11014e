/*
 * Handles a refresh request for a batch of devices by scheduling a system update task for each
 * device's agent through the procedure scheduler. One NHibernate session is opened for the whole
 * batch, and each device gets its own transaction, so scheduling for one agent is committed before
 * the next agent is checked. An agent that already has the task pending is skipped, so repeated
 * requests do not queue the same task twice.
 */
using System.Linq;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.SimpleServiceBus;
using Pridavex.SimpleServiceBus.Management;
using Pridavex.Monitoring.Service.SystemScripts;
using Rhino.ServiceBus;
using Castle.Core.Logging;
using NHibernate;

namespace Pridavex.Monitoring.Service
{
    public class CollectorRefreshConsumer : Consumes<RefreshCollectorRequest>
    {
        private ILogger logger = NullLogger.Instance;
        private readonly ISessionFactory nhSessionFactory;
        private readonly ISimpleServiceBus kbus;
        private UpdateCollectorScript script;
        private readonly IProcedureScheduler scheduler;
        private IDeviceRepository deviceRepository;

        public CollectorRefreshConsumer(
            IDeviceRepository deviceRepository,
            ISimpleServiceBus kbus,
            ISessionFactory nhSessionFactory,
            IProcedureScheduler scheduler)
        {
            this.deviceRepository = deviceRepository;
            this.kbus = kbus;
            this.nhSessionFactory = nhSessionFactory;
            this.scheduler = scheduler;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public virtual void Consume(RefreshCollectorRequest message)
        {
            // Task identifier passed to the scheduler both to check for a pending task and to
            // schedule a new one.
            const int SYSTEM_UPDATE_TASK = 320;

            using (var nhSession = nhSessionFactory.OpenSession())
            {
                var devices = deviceRepository.GetBatch(message.DeviceIds);

                foreach (var device in devices)
                {
                    using (var transaction = nhSession.BeginTransaction())
                    {
                        // When the task is already pending, the continue leaves the using block
                        // without calling Commit, so the transaction is disposed uncommitted.
                        if (scheduler.IsScheduled(nhSession, device.Agent.Id, SYSTEM_UPDATE_TASK))
                        {
                            logger.Info("Skipping refresh of Collector {0}. Refresh already scheduled and pending.", device.Agent.Id);
                            continue;
                        }

						logger.Info("Scheduling refresh of Collector {0}.", device.Agent.Id);
                        scheduler.Schedule(nhSession, device.Agent.Id, SYSTEM_UPDATE_TASK);
                        transaction.Commit();
                    }
                }

                // Counts every device the repository returned for the request, including any that
                // were skipped above.
                logger.InfoFormat("Scheduled refresh of {0} collectors", devices.Count());
            }
        }
    }
}
