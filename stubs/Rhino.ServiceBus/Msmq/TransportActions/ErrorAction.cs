// Stand-in for Rhino.ServiceBus: after numberOfRetries failures moves the message file into the queue's "errors" sub-folder.
using System;
using System.IO;

namespace Rhino.ServiceBus.Msmq.TransportActions
{
    public class ErrorAction : IMsmqTransportAction
    {
        private readonly int numberOfRetries;

        public ErrorAction(int numberOfRetries)
        {
            this.numberOfRetries = numberOfRetries;
        }

        public virtual bool HandleFailure(MsmqCurrentMessageInformation information, Exception exception, int failureCount)
        {
            if (failureCount < numberOfRetries)
                return false;
            var message = information.MsmqMessage;
            var errors = Path.Combine(message.QueueFolder, "errors");
            Directory.CreateDirectory(errors);
            File.Move(message.FilePath, Path.Combine(errors, message.Id + ".msg"));
            File.WriteAllText(Path.Combine(errors, message.Id + ".error.txt"), exception.ToString());
            return true;
        }
    }
}
