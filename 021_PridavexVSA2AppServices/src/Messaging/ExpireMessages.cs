/*
 * Drops incoming MSMQ messages that have waited longer than their type's timeout. The timeout
 * comes from an ExpireAfter attribute on the message type, including one inherited from a base
 * type, or is one day when there is none. It is cached per type, so the reflection lookup runs
 * only on a type's first message.
 */
using System;
using Castle.Core.Logging;
using Pridavex.VSA2.Commons.Message;
using Pridavex.VSA2.Commons.Utility;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;
using System.Linq;
using Rhino.ServiceBus.DataStructures;

namespace Pridavex.VSA2.AppServices.Messaging
{
    public class ExpireMessages : IMessageModule
    {
		public ExpireMessages(IClock clock)
		{
			this.clock = clock;
			this.messageTypeTimeoutValueCache = new Hashtable<Type, TimeSpan>();
		}

		private ILogger logger = NullLogger.Instance;
        private readonly IClock clock;
        private readonly Hashtable<Type, TimeSpan> messageTypeTimeoutValueCache;

	    public ILogger Logger { get { return logger; } set { logger = value; } }

		public void Init(ITransport transport)
        {
            transport.MessageArrived += ExpireAsNeeded;
        }

        public void Stop(ITransport transport)
        {
            transport.MessageArrived -= ExpireAsNeeded;
        }

        public bool ExpireAsNeeded(CurrentMessageInformation info)
        {
            // Assumes the transport supplies MSMQ message information, because the sent time is
            // read from the underlying MSMQ message.
            var msmqMessage = (info as Rhino.ServiceBus.Msmq.MsmqCurrentMessageInformation).MsmqMessage;
            var msgObject = info.Message;
            var msgType = msgObject.GetType();
            var timeout = TimeSpan.FromDays(1);
            var alreadyThere = false;

            // On a miss TryGetValue overwrites timeout with a zero TimeSpan, so the value must be
            // recomputed below.
            messageTypeTimeoutValueCache.Read(reader => alreadyThere = reader.TryGetValue(msgType, out timeout));

            if (!alreadyThere)
            {
                var timeoutAttribute = msgType
                    .GetCustomAttributes(typeof(ExpireAfterAttribute), true)
                    .Cast<ExpireAfterAttribute>()
                    .FirstOrDefault();
                timeout = timeoutAttribute != null ? timeoutAttribute.TimeSpan : TimeSpan.FromDays(1);
                messageTypeTimeoutValueCache.Write(writer => writer.Add(msgType, timeout));
            }

            var messageTimeElapsedSinceDateSent = clock.Now - msmqMessage.SentTime;
            // The comparison is strict: with no attribute, a message sent 30 hours ago is expired
            // (30h > 24h), while one sent exactly 24 hours ago is kept.
            if (messageTimeElapsedSinceDateSent > timeout)
            {
                logger.WarnFormat("Expiring message '{0}' because elapsed time since sending ({1}) is greater than timeout value ({2})", msgObject, messageTimeElapsedSinceDateSent, timeout);
                // True tells the transport that this module has dealt with the message, so it is
                // not dispatched.
                return true;
            }

            return false;
        }
    }
}
