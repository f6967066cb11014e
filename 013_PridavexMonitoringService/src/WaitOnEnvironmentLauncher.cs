/*
 * Holds back a launch action until the database answers a query. Go starts a background thread
 * that probes with IsReady, sleeps interval milliseconds after each failed probe, and calls
 * deferredLaunch once a probe succeeds. Stop sets a volatile flag that the thread reads after each
 * probe, so if Stop lands first the launch is skipped. A sleep already in progress still runs to
 * its end, so stopping can take up to one interval to take effect.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using Pridavex.Commons.Utility.ConnectionString;
using log4net;

namespace Pridavex.Monitoring.Service
{
    public class WaitOnEnvironmentLauncher
    {
        private static ILog logger = LogManager.GetLogger(typeof(WaitOnEnvironmentLauncher));
        private int interval;
        private readonly Action deferredLaunch;
        private Thread waitThread;
        private volatile bool stopped;

        public WaitOnEnvironmentLauncher(int interval, Action deferredLaunch)
        {
            this.interval = interval;
            this.deferredLaunch = deferredLaunch;
        }

        /// <summary>
        /// Opens a new connection for each probe and treats the query as ready when the result has
        /// columns, which is true even when the table has no rows; any exception, from a failed
        /// connection to a missing table, counts as not ready.
        /// </summary>
        protected virtual bool IsReady()
        {
            try
            {
                var connectionString = new ConnectionInfoBuilder().ConnectionString;
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = "select top 1 agentguid from dbo.machnametab";
                    using (var reader = command.ExecuteReader())
                    {
                        return (reader.VisibleFieldCount > 0);
                    }
                }
            }
            catch (Exception)
            {
                // The interval is in milliseconds, so 5000 logs as 5 seconds, and integer division
                // shows 1500 as 1.
                logger.InfoFormat("Unable to connect to database. Trying again in {0} seconds.", interval / 1000);
                return false;
            }
        }

        /// <summary>
        /// Gives up waiting (the service stops before the database was ready).
        /// </summary>
        public void Stop()
        {
            stopped = true;
        }

        /// <summary>
        /// Each call starts a new thread and overwrites waitThread; nothing joins the thread, so Go
        /// returns at once.
        /// </summary>
        public void Go()
        {
            waitThread = new Thread(() =>
                                        {
                                            var isReady = IsReady();
                                            while (!isReady && !stopped)
                                            {
                                                Thread.Sleep(interval);
                                                isReady = IsReady();
                                            }
                                            // Checked again because the loop also exits on Stop;
                                            // without this check, a service that had stopped would
                                            // still launch.
                                            if (!stopped)
                                                deferredLaunch();
                                        });
            waitThread.Start();
        }
    }
}
