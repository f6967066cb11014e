using System;
using System.IO;
using Castle.Core.Logging;
using Rhino.ServiceBus.Msmq;

namespace Pridavex.Monitoring.Service.MessageModules
{
    /// <summary>
    /// Takes the place of the bus's error action: a message whose consumers failed more than
    /// <c>consumptionRetries</c> times is logged and dropped instead of being kept in an error queue.
    /// </summary>
    public class NoErrorQueueErrorAction : IMsmqTransportAction
    {
        private readonly int consumptionRetries;
        private ILogger logger = NullLogger.Instance;

        public NoErrorQueueErrorAction(int consumptionRetries)
        {
            this.consumptionRetries = consumptionRetries;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public bool HandleFailure(MsmqCurrentMessageInformation information, Exception exception, int failureCount)
        {
            if (failureCount <= consumptionRetries)
                return false;
            logger.ErrorFormat(exception, "Dropping message {0} ({1}) after {2} failed attempt(s)",
                information.MsmqMessage.Id, information.Message, failureCount);
            File.Delete(information.MsmqMessage.FilePath);
            return true;
        }
    }
}
