/*
 * Consumes EmptyMessage from the bus and only writes a fixed info line to its logger, which is a
 * no-op NullLogger until Logger is set.
 */
using Rhino.ServiceBus;
using Pridavex.VSA2.Model.Messages;
using Rhino.ServiceBus;
using Castle.Core.Logging;
using Pridavex.SimpleServiceBus;

namespace Pridavex.Monitoring.Service
{
	public class EmptyMessageHandler : Consumes<EmptyMessage>, ConsumerOf<EmptyMessage>
	{
		private ILogger logger = NullLogger.Instance;
		public ILogger Logger
		{
			get { return logger; }
			set { logger = value; }
		}

		public void Consume(EmptyMessage message) {
			logger.Info("EMPTY MESSAGE");
		}
	}
}
