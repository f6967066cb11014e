/*
 * Sets a scoped partition id for each incoming bus message and resets it when processing finishes.
 * On arrival, a collector message's agent id is mapped to a partition through the partition finder
 * and is also written to the log4net NDC thread property. A message that carries its own partition
 * id uses that id and clears the NDC. Any other message leaves the partition context untouched.
 * Completion sets the id back to 0, so Init must hook both events for each set to be paired with a
 * reset.
 */
using Castle.Core.Logging;
using Castle.Windsor;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.VSA2.Commons.VSA;
using log4net;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;
using System;

namespace Pridavex.VSA2.AppServices.Messaging
{
	public class AutomaticPartitionMessageModule : IMessageModule
	{
		private IWindsorContainer container;
		private readonly IPartitionIdFinder partitionIdFinder;

		public AutomaticPartitionMessageModule(IWindsorContainer container, IPartitionIdFinder partitionIdFinder)
		{
			this.container = container;
			this.partitionIdFinder = partitionIdFinder;
		}

		private ILogger logger = NullLogger.Instance;
		public ILogger Logger { get { return logger; } set { logger = value; } }

		public void Init(ITransport transport)
		{
			transport.MessageArrived += MessageArrived;
			transport.MessageProcessingCompleted += MessageProcessingCompleted;
		}

		private void MessageProcessingCompleted(CurrentMessageInformation arg1, Exception arg2)
		{
			var partitionContext = container.Resolve<IScopedContext>();

			partitionContext.PartitionId = 0;
		}

		public void Stop(ITransport transport)
		{
			transport.MessageArrived -= MessageArrived;
			transport.MessageProcessingCompleted -= MessageProcessingCompleted;
		}

		/// <summary>
		/// Returns false on every path, so this module never stops a message from reaching its
		/// consumers; it only prepares context.
		/// </summary>
		private bool MessageArrived(CurrentMessageInformation arg)
		{
			var agentMessage = arg.Message as ICollectorMessage;

            decimal partitionId = 0;

            if (agentMessage == null)
		    {
		        ThreadContext.Properties["NDC"] = "";
		        var message = arg.Message as IPartitioned;

                if (message == null)
                {
                    return false;
                }

			    partitionId = message.PartitionId;
            }
            else
            {
                ThreadContext.Properties["NDC"] = agentMessage.AgentId.ToString();
                partitionId = partitionIdFinder.GetPartitionIdForAgentGuid(agentMessage.AgentId);
            }

			var partitionContext = container.Resolve<IScopedContext>();
			partitionContext.PartitionId = partitionId;

			return false;
		}
	}
}
