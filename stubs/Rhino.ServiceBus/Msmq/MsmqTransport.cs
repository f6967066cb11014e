// Stand-in for Rhino.ServiceBus: receives from one queue folder on worker threads, raises the module events
// around each message and hands failed messages to the transport actions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus.Msmq
{
    public class MsmqTransport : ITransport
    {
        private readonly IMessageSerializer serializer;
        private readonly string folder;
        private readonly int threadCount;
        private readonly Dictionary<string, int> failures = new Dictionary<string, int>();
        private readonly ManualResetEvent stopping = new ManualResetEvent(false);
        private readonly List<Thread> workers = new List<Thread>();
        private IMsmqTransportAction[] actions;
        private Action<object> consume;

        public MsmqTransport(IMessageSerializer serializer, Uri endpoint, int threadCount)
        {
            this.serializer = serializer;
            this.threadCount = threadCount;
            folder = MsmqUtil.GetQueueFolder(endpoint);
        }

        public event Func<CurrentMessageInformation, bool> MessageArrived;
        public event Action<CurrentMessageInformation, Exception> MessageProcessingCompleted;

        public void Send(Uri destination, DateTime deliverAtUtc, object[] messages)
        {
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(messages, stream);
                QueueFolder.Write(destination, deliverAtUtc, stream.ToArray());
            }
        }

        public void Start(Action<object> consumeMessage, IMsmqTransportAction[] transportActions)
        {
            consume = consumeMessage;
            actions = transportActions;
            Directory.CreateDirectory(folder);
            foreach (var left in Directory.GetFiles(folder, "*.work"))
                QueueFolder.Release(left);
            stopping.Reset();
            for (var i = 0; i < threadCount; i++)
            {
                var worker = new Thread(Receive) { IsBackground = true, Name = "Rhino Service Bus Worker #" + i };
                workers.Add(worker);
                worker.Start();
            }
        }

        public void Stop()
        {
            stopping.Set();
            foreach (var worker in workers)
                worker.Join(TimeSpan.FromSeconds(30));
            workers.Clear();
        }

        private void Receive()
        {
            while (!stopping.WaitOne(0))
            {
                var file = QueueFolder.Claim(folder);
                if (file == null)
                    stopping.WaitOne(100);
                else
                    Process(file);
            }
        }

        private void Process(string file)
        {
            var queued = new QueuedMessage
            {
                Id = Path.GetFileNameWithoutExtension(file),
                SentTime = QueueFolder.SentTimeUtc(file).ToLocalTime(),
                QueueFolder = folder,
                FilePath = file
            };
            MsmqCurrentMessageInformation current = null;
            try
            {
                object[] messages;
                using (var stream = File.OpenRead(file))
                    messages = serializer.Deserialize(stream);
                foreach (var message in messages)
                {
                    current = new MsmqCurrentMessageInformation { Message = message, MsmqMessage = queued };
                    Handle(current);
                }
                File.Delete(file);
                lock (failures)
                    failures.Remove(queued.Id);
            }
            catch (Exception e)
            {
                Failed(current ?? new MsmqCurrentMessageInformation { MsmqMessage = queued }, e);
            }
        }

        private void Handle(MsmqCurrentMessageInformation current)
        {
            Exception failure = null;
            try
            {
                if (!Arrived(current))
                    consume(current.Message);
            }
            catch (Exception e)
            {
                failure = e;
            }
            var completed = MessageProcessingCompleted;
            if (completed != null)
                completed(current, failure);
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private bool Arrived(CurrentMessageInformation current)
        {
            var arrived = MessageArrived;
            if (arrived == null)
                return false;
            var taken = false;
            foreach (Func<CurrentMessageInformation, bool> handler in arrived.GetInvocationList())
                taken |= handler(current);
            return taken;
        }

        private void Failed(MsmqCurrentMessageInformation current, Exception exception)
        {
            int count;
            lock (failures)
            {
                failures.TryGetValue(current.MsmqMessage.Id, out count);
                failures[current.MsmqMessage.Id] = ++count;
            }
            foreach (var action in actions)
                if (action.HandleFailure(current, exception, count))
                {
                    lock (failures)
                        failures.Remove(current.MsmqMessage.Id);
                    return;
                }
            QueueFolder.Release(current.MsmqMessage.FilePath);
        }
    }
}
