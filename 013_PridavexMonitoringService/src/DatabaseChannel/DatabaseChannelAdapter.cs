/*
 * Replays stored incoming messages by loading all of them inside one NHibernate transaction,
 * passing each to the publisher and deleting each one that published. A message whose publication
 * throws MessagePublicationException is logged and kept for a later run.
 */
using System.Linq;
using Pridavex.VSA2.Commons.Collections;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.Message;
using Pridavex.VSA2.Commons.NHibernate;
using NHibernate;
using Rhino.ServiceBus.Exceptions;

namespace Pridavex.Monitoring.Service.DatabaseChannel
{
    public class DatabaseChannelAdapter :  ServiceBase, IChannelAdapter
    {
        private readonly IIncomingMessageRepository repository;
        private readonly IMessageHandler<IncomingMessage> messageHandler;
        private readonly INHSessionContext sessionContext;

        public DatabaseChannelAdapter(
            IIncomingMessageRepository incomingMessageRepository,
            IIncomingMessagePublisher messageHandler,
            INHSessionContext sessionContext)
        {
            this.repository = incomingMessageRepository;
            this.messageHandler = messageHandler;
            this.sessionContext = sessionContext;
        }

        public void RepublishAllPendingMessages()
        {
            Logger.Debug("Checking for messages in the database.");

            // The read and every delete share this transaction, so no delete is committed until
            // the whole batch has been processed.
            using (var transaction = sessionContext.Current.BeginTransaction())
            {
                var messages = repository.GetAll();
                Logger.Debug("Found {0} messages to Process", messages.Count());
                messages.Each(ProcessMessage);
                transaction.Commit();
            }

            Logger.Debug("Message Processing Completed.");
        }

        private void ProcessMessage(IncomingMessage message)
        {
            Logger.Debug("Processing Message: {0}", message.Id);

            try
            {
                messageHandler.Handle(message);
            }
            catch (MessagePublicationException e)
            {
                Logger.Error("Error Publishing Message", e);
                // Returning skips the delete, so the failed message stays stored and is retried on
                // the next call.
                return;
            }
            // Deletion follows only a successful Handle; any other exception propagates out of the
            // loop before Commit is reached.
            repository.Delete(message.Id);
        }
    }
}
