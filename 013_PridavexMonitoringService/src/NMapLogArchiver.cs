/*
 * Stores a finished nmap deep scan within one database transaction. It looks up the scan profile
 * and the agent's device, then saves a new scan event built from the message's times and device
 * count. It also writes the raw scan output to an xml file named after the event id under the web
 * work folder. The transaction is committed only after the file is written.
 */
using System;
using System.IO;

using System.Linq;
using Castle.Core.Logging;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Model.Profiles;
using Pridavex.VSA2.Model.Targets;
using NHibernate.Linq;
using Rhino.ServiceBus;
using Rhino.ServiceBus.Internal;

namespace Pridavex.Monitoring.Service
{
    public class NMapLogArchiver : Pridavex.SimpleServiceBus.Consumes<NMapDeepScanLog>, ConsumerOf<NMapDeepScanLog>, IMessageConsumer
    {
        IServiceContext serviceContext;
        IScopedSessionFactory nhSessionFactory;
        private ILogger logger = NullLogger.Instance;
 

        public NMapLogArchiver(IServiceContext serviceContext, IScopedSessionFactory nhSessionFactory)
        {
            this.serviceContext = serviceContext;
            this.nhSessionFactory = nhSessionFactory;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public virtual void Consume(NMapDeepScanLog message)
        {
            using (var nhSession = nhSessionFactory.OpenSession())
            using (var txn = nhSession.BeginTransaction())
            {
                logger.Info("Processing nmap log...");



                // Single throws when no row or more than one row matches, which aborts the handler
                // before anything is committed.
                var scanProfile = nhSession.Linq<NMapScanProfile>().Where(p => p.UniversalId == message.ForProfile).Single();
                var collectingDevice = nhSession.Linq<NetworkedDevice>().Where(d => d.Agent.Id == message.AgentId).Single();
                var scanEvent = new ScanEvent
                {
                    EventGuid = message.EventId,
                    BeganAt = message.BegunAt,
                    EndedAt = message.EndedAt,
                    CollectingDevice = collectingDevice,
                    ForProfile = scanProfile,
                    TotalDeviceCount = message.DeviceScanCount,
                };

                nhSession.Save(scanEvent);

                // The nmaplogs folder sits beneath serviceContext.WebWorkFolder, and
                // CreateDirectory does nothing if it already exists.
                var logPath = Path.Combine(serviceContext.WebWorkFolder, "nmaplogs");
                Directory.CreateDirectory(logPath);
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }

                string originalUploadFile = Path.Combine(logPath, message.EventId + ".xml");
                File.WriteAllText(originalUploadFile, message.ScanFileContents);
                // If any earlier step throws, Commit is skipped and disposing the uncommitted
                // transaction rolls back the saved scan event.
                txn.Commit();
            }
        }
    }
}
