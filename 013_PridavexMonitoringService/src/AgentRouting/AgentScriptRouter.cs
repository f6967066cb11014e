/*
 * Turns a RouteToAgent package into one stored agent procedure and schedules it for the target
 * agent. Consume opens its own NHibernate session and transaction. It builds an AgentProcedure
 * whose first step defines the agent install directory, then adds one ExecuteFileAction per
 * message. Each action runs a collector executable with the message, serialized with protobuf and
 * encoded as Base64, on its command line. The procedure is saved, scheduled by id and committed
 * together, so a throw before the commit leaves nothing stored or scheduled.
 */
namespace Pridavex.Monitoring.Service.AgentRouting
{
    using System;
    using System.Linq;
    using System.IO;

    using Castle.Core.Logging;

    using Pridavex.SimpleServiceBus;
    using Pridavex.VSA2.AppServices.Procedures;
    using Pridavex.VSA2.Commons;
    using Pridavex.VSA2.ScriptBuilding;

    using NHibernate;

    using Rhino.ServiceBus;
    using Rhino.ServiceBus.Internal;
    using Pridavex.VSA2.ScriptBuilding.Actions;

    public class AgentScriptRouter : ConsumerOf<RouteToAgent>, IMessageConsumer
    {
        private ISessionFactory nhSessionFactory;
        private readonly IProcedureScheduler scheduler;

        private ILogger logger = NullLogger.Instance;

        public AgentScriptRouter(ISessionFactory nhSessionFactory, IProcedureScheduler scheduler)
        {
            this.nhSessionFactory = nhSessionFactory;
            this.scheduler = scheduler;
        }

        public ILogger Logger
        {
            get
            {
                return this.logger;
            }
            set
            {
                this.logger = value;
            }
        }

        public void Consume(RouteToAgent package)
        {
            logger.InfoFormat("Routing {0} messages to agent {1}", package.Messages.Length, package.AgentId);

            using (var session = nhSessionFactory.OpenSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                // The procedure name comes from the first message's type, so an empty Messages
                // array makes First() throw before anything is built.
                AgentProcedure builder = new AgentProcedure(string.Format("DISCOVERY MESSAGE ({0}) COUNT {1}", package.Messages.First().GetType().Name, package.Messages.Length))
                    .Add(new DefineAgentInstallDirectoryPathAction("agentDir"));

                foreach (object eventPackage in package.Messages)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        string packageEncoded = "";
                        try
                        {
                            ProtoBuf.Serializer.NonGeneric.Serialize(stream, eventPackage);
                            packageEncoded = System.Convert.ToBase64String(stream.ToArray());
                        }
                        catch (Exception e)
                        {
                            // One message that cannot be serialized aborts the whole package, not
                            // just its own entry.
                            throw new ServiceBusException(e, "Cannot serialize object of type {0}", eventPackage.GetType());
                        }
                        // The #agentDir# token matches the variable name given to the
                        // DefineAgentInstallDirectoryPathAction added first.
                        string executable = @"#agentDir#\knetcollector\Pridavex.Collector.Manager.exe";
                        string arguments = @"/Action:Message /Type:" + eventPackage.GetType().Name;
                        // The /Body switch is left off when serialization produced zero bytes.
                        if (!String.IsNullOrEmpty(packageEncoded))
                        {
                            arguments = arguments + @" /Body:" + packageEncoded;
                        }                            
                        const int MAX_LEN = 1000;

                        // Arguments longer than 997 characters are rejected. With a 10-character
                        // type name the fixed text takes 39 characters, which leaves 958 for the
                        // body. Base64 comes in groups of 4, so the body holds at most 956
                        // characters, about 717 serialized bytes.
                        if (arguments.Length > (MAX_LEN-3))
                        {
                            throw new ServiceBusException(null, "Message {0} with length {1} was too long for serializing to script command line", eventPackage.GetType().Name, packageEncoded.Length);
                        }

                        builder.Add(new ExecuteFileAction(executable, arguments));
                    }

                }

                // Saving first gives the procedure the id the scheduler needs, and scheduling uses
                // the same session, so both land in one commit.
                session.Save(builder);
                scheduler.FastSchedule(session, package.AgentId, builder.Id);
                tx.Commit();
            }
        }
    }


}
