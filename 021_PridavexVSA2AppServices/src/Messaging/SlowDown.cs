using System;
using System.Threading;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;

namespace Pridavex.VSA2.AppServices.Messaging
{
    /// <summary>
    /// Paces the bus: each worker rests a moment after every message, so a burst of messages does not
    /// flood the database.
    /// </summary>
    public class SlowDown : IMessageModule
    {
        private TimeSpan pause = TimeSpan.FromMilliseconds(100);

        public TimeSpan Pause
        {
            get { return pause; }
            set { pause = value; }
        }

        public void Init(ITransport transport)
        {
            transport.MessageProcessingCompleted += MessageProcessingCompleted;
        }

        public void Stop(ITransport transport)
        {
            transport.MessageProcessingCompleted -= MessageProcessingCompleted;
        }

        private void MessageProcessingCompleted(CurrentMessageInformation info, Exception exception)
        {
            Thread.Sleep(pause);
        }
    }
}
