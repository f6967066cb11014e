/*
 * Collects timing statistics per message type for the service bus and writes them periodically to
 * a MessageStats table. Init creates the table if it is absent, hooks the transport's arrival and
 * completion events and starts a background thread. Handler threads time each message and enqueue
 * a MessageTiming, and only the background thread folds timings into AccumulatedStats and flushes
 * them. A flush inserts one row per message type once the configured interval has passed, then
 * starts a fresh dictionary. Stop unhooks the events, waits for the thread to exit and forces a
 * final flush.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using RabbitMQ.Util;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;
using NHibernate;
using Castle.Core.Logging;
using Pridavex.VSA2.Commons.IoCHelpers;
using System.Threading;
using NHibernate.Transform;

namespace Pridavex.VSA2.AppServices.Support
{
    public class MessageStatisticsModule : IMessageModule
    {
        private Dictionary<Type, AccumulatedStats> stats;
        /// <summary>
        /// There is one timer per thread, so messages handled concurrently on different threads do
        /// not overwrite each other's start time; MessageFinished reads the timer that its own
        /// thread last started.
        /// </summary>
        [ThreadStatic]
        private static Stopwatch stopwatch;
        private SharedQueue accumulatorQueue;
        private Thread statsThread;
        private bool stopped;
        private Stopwatch intervalTracker;
        private  TimeSpan interval;
        private ISessionFactory nhSessionFactory;
        private string insertSql;
        private string moduleSchema;
        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        private ILogger logger = NullLogger.Instance;
        
        public MessageStatisticsModule( ISessionFactory nhSessionFactory, string moduleSchema, int intervalSeconds)
        {
            this.moduleSchema = moduleSchema;
            interval = TimeSpan.FromSeconds(intervalSeconds);
            this.nhSessionFactory = nhSessionFactory;
        }
        

        public void Init(ITransport transport)
        {
            CreateSchemaAsNeeded();

            // The named parameters match AccumulatedStats property names, which lets SetProperties
            // bind an accumulator directly; the schema name is spliced into the text.
            insertSql = string.Format(@"insert into {0}.MessageStats (First, Last, TypeName, TotalCount, TotalElapsed, AverageElapsed, Exceptions)
VALUES (:First,:Last,:TypeName,:TotalCount,:TotalElapsed,:AverageElapsed, :Exceptions)",moduleSchema);


            intervalTracker = new Stopwatch();
            stats = new Dictionary<Type, AccumulatedStats>();
            transport.MessageArrived += MessageArrived;
            transport.MessageProcessingCompleted += MessageFinished;
            accumulatorQueue = new SharedQueue();
            statsThread = new Thread(ProcessMessagesInThread);
            stopped = false;
            statsThread.Start();
            intervalTracker.Start();

        }

        private void CreateSchemaAsNeeded()
        {
            // The table is created only when OBJECT_ID finds no object of that name in the schema,
            // so calling Init repeatedly leaves existing rows alone.
            string tableSql = string.Format(@"IF OBJECT_ID('{0}.MessageStats') IS NULL
CREATE TABLE [{0}].[MessageStats](
	[Id] [bigint] IDENTITY(1,1) NOT NULL,
	[First] [datetime] NOT NULL,
[Last] [datetime] NOT NULL,
	[TypeName] [varchar](300) NOT NULL,
	[TotalCount] [int] NOT NULL,
	[TotalElapsed] [bigint] NOT NULL,
[AverageElapsed] [bigint] NOT NULL,
[Exceptions] [int] NOT NULL
) ON [PRIMARY]",moduleSchema);

            using (ISession nhSession = nhSessionFactory.OpenSession())
            {
                nhSession.CreateSQLQuery(tableSql).ExecuteUpdate();
            }

        }

        private bool MessageArrived(CurrentMessageInformation msgInfo)
        {
            stopwatch = new Stopwatch();
            stopwatch.Start();
            return false;
        }

        private void MessageFinished(CurrentMessageInformation msgInfo, Exception excp)
        {
            stopwatch.Stop();
            accumulatorQueue.Enqueue(new MessageTiming(DateTime.Now, msgInfo.Message.GetType(), stopwatch.Elapsed,excp != null));
        }

        private void ProcessMessagesInThread()
        {
            while (stopped == false)
            {
                object msg;
                // This waits at most 1000 ms, so even with no traffic the loop still checks the
                // flush interval and notices stopped about once a second.
                bool gotMessage = accumulatorQueue.Dequeue(1000, out msg);
                if(gotMessage == false)
                {
                    FlushStatsAsNeeded();
                    continue;
                }

                MessageTiming timing = msg as MessageTiming;
                
                AccumulatedStats accumulator;
                bool found = stats.TryGetValue(timing.Type, out accumulator);
                // A new accumulator records the first timing's timestamp as First and is
                // incremented at once, so TotalCount is at least 1 before any flush and
                // AverageElapsed never divides by zero.
                if (!found)
                {
                    accumulator = new AccumulatedStats(timing.Type, timing.Timestamp);
                    stats[timing.Type] = accumulator;
                }

                accumulator.Increment(timing.Timestamp, timing.Elapsed, timing.WasException);

                FlushStatsAsNeeded();

            }
        }

        private void FlushStatsAsNeeded()
        {
            // Once stopped is true the interval is ignored and pending stats are written
            // immediately; the timer is restarted even when there is nothing to write.
            if(intervalTracker.Elapsed < interval && stopped == false){return;}
            intervalTracker.Reset();
            intervalTracker.Start();

            if (stats.Count == 0) { return;}

            try
            {
            using (ISession nhSession = nhSessionFactory.OpenSession())
            {
                using (var tran =nhSession.BeginTransaction())
                {
                    logger.InfoFormat("Writing stats for {0} message types",stats.Count);
                    foreach (var acc in stats.Values)
                    {
                        nhSession.CreateSQLQuery(insertSql)
                            .SetProperties(acc)
                            .ExecuteUpdate();

                    }

                    tran.Commit();
                    // Stats are cleared only after a successful commit; if the write throws, the
                    // error is logged and the same accumulators carry on into the next flush,
                    // keeping their original First.
                    stats = new Dictionary<Type, AccumulatedStats>();
                }
            }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to write message stats", ex);
            }
        }

        public void Stop(ITransport transport)
        {
            transport.MessageArrived -= MessageArrived;
            transport.MessageProcessingCompleted -= MessageFinished;
            stopped = true;
            // Join comes first so the thread can no longer touch stats when the final flush runs
            // on this thread; the join may take up to a second while the Dequeue timeout runs out.
            statsThread.Join();
            FlushStatsAsNeeded();
        }

    }

    public class MessageTiming
    {
        public DateTime Timestamp { get; set; }
        public Type Type { get; set; }
        public TimeSpan Elapsed { get; set; }

        public bool WasException { get; set; }

        public MessageTiming(DateTime completionTime, Type type, TimeSpan elapsed, bool wasException)
        {
            Timestamp = completionTime;
            Type = type;
            Elapsed = elapsed;
            WasException = wasException;
        }
    }

    public class AccumulatedStats
    {
        private TimeSpan totalElapsed;

        public AccumulatedStats(Type type, DateTime first)
        {
            TypeName = type.FullName;
            totalElapsed = TimeSpan.FromMinutes(0);
            First = first;
        }

        // Must be public for NHibernate to use it.
        public string TypeName { get; set; }
        public int TotalCount { get; set; }
        /// <summary>
        /// The total is given in milliseconds for the bigint column; 1.5 s and 0.25 s accumulated
        /// give 1750.
        /// </summary>
        public double TotalElapsed
        {
            get { return totalElapsed.TotalMilliseconds; }
        }
        public double AverageElapsed
        {
            // Math.Round uses banker's rounding: 250 ms over 3 messages gives 83.33, stored as 83,
            // while an exact 2.5 rounds to 2.
            get { return Math.Round(TotalElapsed / TotalCount); }
        }
        public DateTime First { get; set; }

        public DateTime Last { get; set; }

        public int Exceptions { get; set; }

        public void Increment(DateTime timestamp, TimeSpan elapsed, bool wasException)
        {
            TotalCount += 1;
            Last = timestamp;
            totalElapsed = totalElapsed + elapsed;
            if(wasException)
            {
                Exceptions += 1;
            }
        }
    }
}
