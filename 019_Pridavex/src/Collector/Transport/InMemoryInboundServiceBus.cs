/*
 * Bridges a message bus interface to two transports: messages sent with the "local" routing key go
 * into an in-process blocking queue, and every other send is vetoed or serialized with protobuf
 * and posted as a form to a web server. Start launches a fixed number of background worker
 * threads. Each worker dequeues local messages, resolves every Consumes<T> component for the
 * message's type from the Windsor container, invokes each one by reflection and then releases it
 * through the kernel. The outbound URL is resolved on the first remote send by probing the server
 * root for a redirect, and the result is kept in fields for later sends. Reply, BatchSend and the
 * two-argument Subscribe throw NotSupportedException.
 */
using Castle.Core.Logging;
using Castle.Windsor;
using RabbitMQ.Util;
using Rhino.ServiceBus.Impl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using Pridavex.SimpleServiceBus;
using Castle.MicroKernel;


namespace Pridavex.Collector.Transport
{
    public class InMemoryInboundServiceBus : ISimpleServiceBus, IDisposable
    {
        /// <summary>
        /// Blocking queue filled by Send for the "local" key and drained by the worker threads.
        /// Dequeue blocks until an item arrives and throws EndOfStreamException once the queue is
        /// closed, which ConsumeRawMessage treats as the signal to stop.
        /// </summary>
        private readonly SharedQueue inboundQueue;
        private readonly IKernel kernel;
        private readonly int threadCount;
        private readonly Thread[] workerThreads;
        /// <summary>
        /// Loop condition shared by every worker. StartSubscribing sets it, and Stop or a closed
        /// queue clears it. A worker sees the change only after its current Dequeue returns.
        /// </summary>
        private bool shouldRun;
        
        /// <summary>
        /// Holds each key passed to Subscribe(string), once per key.
        /// </summary>
        private readonly HashSet<string> subscriptionKeys;
        private readonly string defaultOutboundRoutingKey;

        private string outboundUrl;
        private readonly IWindsorContainer container;
        private ILogger logger = NullLogger.Instance;
        private readonly IMessageVetoer[] messageVetoers;
        /// <summary>
        /// Together these make the redirect lookup in Send run once per instance. After that, every
        /// remote send reuses correctedOutboundUrl.
        /// </summary>
        private bool gotCorrectedUrl = false;
        private string correctedOutboundUrl = string.Empty;

        public InMemoryInboundServiceBus(
                IKernel kernel,
                int threadCount,
                string outboundRoutingKey,
                string outboundUrl,
                IWindsorContainer container,
                IMessageVetoer[] vetoers)
        {
                defaultOutboundRoutingKey = outboundRoutingKey;
                this.kernel = kernel;
                this.threadCount = threadCount;
                inboundQueue = new SharedQueue();
                // Sized to threadCount. A threadCount of zero starts no workers, so local messages
                // would only accumulate in the queue, and a negative value makes this allocation
                // throw.
                workerThreads = new Thread[threadCount];
                subscriptionKeys = new HashSet<string>();

                this.outboundUrl = outboundUrl;
                this.container = container;

                messageVetoers = vetoers;
        }

        /// <summary>
        /// Defaults to NullLogger so the logging calls are harmless until a logger is assigned.
        /// </summary>
        public ILogger Logger
        {
                get { return logger; }
                set { logger= value; }
        }

        #region IInboundBus

        public void Dispose()
        {
            // not very clean way of tearing down, but since we don't actually
            // do anything worth while
        }
        
        public void Publish<T>(T message) where T : class
        {
                // Takes the same path as Send with the configured default key, so the message is
                // posted over HTTP unless that key is "local".
                this.Send(defaultOutboundRoutingKey, message);
        }

        public void Subscribe(string key, string queue)
        {
                throw new NotSupportedException();
        }
        
        public void Send<T>(string routingKey, T message) where T : class
        {
                // The "local" key short-circuits everything below: no vetoers, no serialization
                // and no HTTP, only a hand-off to the worker threads.
                if (routingKey == "local")
                {
                        Logger.InfoFormat("Received message from command line: {0}", message.GetType().Name);
                        inboundQueue.Enqueue(message);
                        return;
                }
                else
                {
                        try
                        {
                                var currentMessageInfo = new CurrentMessageInformation()
                                {
                                        Message = message
                                };

                                // The first vetoer returning true drops the message; later vetoers
                                // are not asked and nothing is posted.
                                foreach (var vetoer in messageVetoers)
                                {
                                        if (vetoer.ShouldVeto(currentMessageInfo))
                                        {
                                                logger.Info("Suppressing progress message.");
                                                return;
                                        }
                                }

                                var encoded = "";

                                using (var s = new MemoryStream())
                                {
                                        // NonGeneric serializes by the runtime type of message.
                                        // Serialization errors are not WebExceptions, so they
                                        // escape this method instead of being logged below.
                                        ProtoBuf.Serializer.NonGeneric.Serialize(s, message);
                                        encoded = Convert.ToBase64String(s.ToArray());
                                }

                                // On the first remote send the URL is rewritten by following the
                                // server's redirect. An empty result, which GetOutboundUrl returns
                                // on any failure, falls back to the configured URL.
                                if (!gotCorrectedUrl)
                                {
                                        Logger.InfoFormat("The outbound url before sedning the initial request is: {0}.", outboundUrl); 
                                        correctedOutboundUrl = GetOutboundUrl(); 
                                        if(string.IsNullOrEmpty(correctedOutboundUrl))  {                                       
                                                correctedOutboundUrl = outboundUrl;
                                        }
                                        gotCorrectedUrl = true;
                                }

                                var encoding = new System.Text.ASCIIEncoding(); 
                                // The form has two fields: type, holding the assembly-qualified
                                // type name, and body, holding the base64 bytes. URL-encoding
                                // leaves only ASCII characters and escapes the +, / and = that
                                // base64 may contain, so the ASCII encoder loses nothing.
                                string postData = "type=" + WebUtility.UrlEncode(message.GetType().AssemblyQualifiedName);
                                postData+= "&body=" + WebUtility.UrlEncode(encoded);
                                byte[] data = encoding.GetBytes(postData);
                                
                                Logger.InfoFormat("The outbound url after sedning the initial request is {0}.", correctedOutboundUrl);
                                
                                var webRequest = (HttpWebRequest)WebRequest.Create(correctedOutboundUrl);
                                // Redirects are not followed here, because the redirect was
                                // already resolved into correctedOutboundUrl.
                                webRequest.AllowAutoRedirect = false;
                                webRequest.Method = "POST";
                                webRequest.ContentType = "application/x-www-form-urlencoded";
                                webRequest.ContentLength = data.Length;
                                
                                Logger.InfoFormat("The post data legngth is {0}.", data.Length);

                                using (var stream = webRequest.GetRequestStream())
                                {
                                        // This is a sync call which blocks
                                       stream.Write(data, 0, data.Length);
                                       // GetResponse waits for the server's reply and throws
                                       // WebException for an error status or a network failure.
                                       // The catch below only logs it, so the message is not
                                       // retried.
                                       using (var response = webRequest.GetResponse())
                                        {
                                                Logger.InfoFormat("Sent '{0}' message up to web server", message);
                                        }
                                }
                        }
                        catch (WebException ex)
                        {
                                logger.ErrorFormat("Unable to send message {0} to webservice '{1}' because {2}", message, correctedOutboundUrl, ex.Message);
                        }
                }
        }
        
        public void Reply<T>(T message) where T : class
        {
                throw new NotSupportedException();
        }
        
        public void BatchSend<T>(string routingKey, params T[] messages) where T : class
        {
                throw new NotSupportedException();
        }
        
        public void Subscribe(string routingKey)
        {
                if (subscriptionKeys.Contains(routingKey))
                {
                        return;
                }
                subscriptionKeys.Add(routingKey);
        }

        #endregion

        #region IStartableInboundBus

        public void Stop()
        {
            shouldRun = false;
        }
        
        public void Start()
        {
                // fire off a listener which will move messages from all incoming subscriptions to the 
                // inbound queue
                
                StartSubscribing();
        }

        public void StartSubscribing()
        {
                // shouldRun must be true before the threads start; otherwise each worker would see
                // false and exit at once.
                shouldRun = true;
                StartWorkers();
        }

        #endregion

        #region Helpers

        protected void StartWorkers()
        {
                for (var i = 0; i < threadCount; i++)
                {
                        // Background threads do not keep the process alive when it shuts down.
                        var thread = new Thread(ConsumeOnBackgroundThread)
                        {
                                Name = String.Format("Pridavex Agent Worker Thread #{0}", i),
                                IsBackground = true
                        };
                        workerThreads[i] = thread;
                        thread.Start();
                }
        }

        #region consumers
        protected ICollection GetConsumers(object msg)
        {
                // Uses the unproxied type so that a proxied message still finds consumers of its
                // real class; for example, a message of type Foo resolves every registered
                // Consumes<Foo>.
                var consumerType = typeof(Consumes<>).MakeGenericType(Castle.MicroKernel.Proxy.ProxyUtil.GetUnproxiedType(msg));

                var consumers = container.ResolveAll(consumerType);

                return consumers;
                
        }        
        public void InvokeConsume(object consumer, object msg)
        {
            try {
            var consumerType = consumer.GetType();
            // Looks up a public Consume overload whose parameter type is exactly the message's
            // runtime type.
            var method = consumerType.GetMethod("Consume"
                                               , new Type[] { msg.GetType() });
            method.Invoke(consumer, new object[] { msg });
            }
            catch(TargetInvocationException tie) {
                // Reflection wraps a consumer's exception in TargetInvocationException. It is
                // rethrown with the consumer's own exception as InnerException, which
                // ConsumeMessage then logs.
                throw new ApplicationException("Could not invoke message consumer", tie.InnerException);
            }
        }
        #endregion
        
        public void ConsumeOnBackgroundThread()
        {
                logger.DebugFormat("Starting {0}", Thread.CurrentThread.Name);

                // stay alive while message bus is running or while this inMemorySend is not ready to shut down
                while (shouldRun)
                {
                        // Each pass handles one message and blocks in Dequeue while the queue is
                        // empty.
                        ConsumeRawMessage();
                }

                logger.DebugFormat("Exiting consumer {0}", Thread.CurrentThread.Name);
        }

        public void ConsumeRawMessage()
        {
                try
                {
                        var obj = inboundQueue.Dequeue();

                        var consumers = GetConsumers(obj);

                        // With no consumer registered, the message is logged and dropped.
                        if (consumers.Count == 0) {
                            Logger.Error("You need to register a consumer for message type '{0}'.", obj.GetType().Name);
                            return;
                            
                        }
                        ConsumeMessage(consumers, obj);
                }
                catch (EndOfStreamException)
                {
                        // A closed queue ends this worker's loop. Because the flag is shared,
                        // every other worker also stops after its next Dequeue returns.
                        shouldRun = false;
                }
        }

        public void ConsumeMessage(ICollection consumers, object msgPayload)
        {
                try
                {
                        // An exception from one consumer ends the loop, so consumers after it do
                        // not receive this message.
                        foreach (var c in consumers)
                        {
                                // this is a late bind here
                                InvokeConsume(c, msgPayload);
                        }
                }
                catch (Exception ex)
                {
                        Logger.ErrorFormat("Problem consuming message {0}. Exception: {1}", msgPayload.GetType(), ex.InnerException);
                }
                finally
                {
                        // release each of them
                        foreach (var c in consumers)
                        {
                                // Every resolved consumer is released, including those the loop
                                // never reached, so the container can end their lifetime. This
                                // runs even when a consumer threw.
                                kernel.ReleaseComponent(c);
                        }
                }
        }
        
        private string GetOutboundUrl()
        {
                try
                {
                        string url = this.outboundUrl;

                        // Parse URL
                        string[] tokens = url.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                        
                        string httpdomain = string.Format("{0}//{1}", tokens[0], tokens[1]);
                        
                        var webRequest = (HttpWebRequest)WebRequest.Create(httpdomain);

                        webRequest.Method = "POST";
                        webRequest.ContentType = "application/x-www-form-urlencoded";
                        webRequest.AllowAutoRedirect = false;

                        // The body only gives the probe POST some content; its text is not read
                        // back.
                        string sendString = "This is a test request.";
                        var encoding = new System.Text.ASCIIEncoding(); 
                        byte[] data = encoding.GetBytes(sendString);
                        
                        webRequest.ContentLength = data.Length;
                        
                        using (var stream = webRequest.GetRequestStream())
                        {
                                stream.Write(data, 0, data.Length);
                        }

                        using (var response = (HttpWebResponse)webRequest.GetResponse())
                        {
                        var finalUrl= string.Empty;
                        if (response.StatusCode == HttpStatusCode.Found)
                        {
                                finalUrl = response.Headers["Location"];
                                
                                Logger.InfoFormat("The new destination is: {0}.", finalUrl); 
                                url = url.Replace(httpdomain + "/", finalUrl);
                        }

                        Logger.InfoFormat("The final web request string is: {0}.", url); 
                        response.Close();
                        return url;
                        }
                }
                catch(Exception ex)
                {
                        // Any failure, including an error status thrown by GetResponse, returns an
                        // empty string, which Send treats as "use the configured URL".
                        Logger.ErrorFormat("Initial web reqeust has failed. Error: {0}.", ex.ToString());
                        return string.Empty;
                }
        }

        #endregion
    }
}
