/*
 * Queues chart renders for collectors and lets the client poll for the finished images.
 * FetchCharts turns each chart request into graph arguments, built by CreateChartCommand for
 * database charts and inline for uptime charts. It groups the resulting GraphFetchRequest messages
 * by the bus id of the owning collector. It returns one receipt per queued message, holding an
 * image URL and a request id, both taken from the message's correlation id. Messages go out on the
 * bus only after the transaction commits and the session closes. GetCompletedRequests then treats
 * a request id as done once a PNG file named after it exists under the work/charts folder.
 */
using System.Collections.Generic;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.VSA2.Model.Targets;
using NHibernate.Criterion;
using Pridavex.VSA2.Web.Modules;
using Castle.MonoRail.Framework;
using System.Linq;
using System.IO;
using Pridavex.VSA2.Web.Controllers.Node;
using Pridavex.SimpleServiceBus;

namespace Pridavex.VSA2.Web.Controllers.Graph
{
    public class GraphController : VSAController
    {
        /// <summary>
        /// Bus used to send each collector its batch of graph requests.
        /// </summary>
        private ISimpleServiceBus bus;
        /// <summary>
        /// Builds the URLs placed in fetch receipts.
        /// </summary>
        private readonly ISiteContext siteContext;

        public GraphController(ISimpleServiceBus bus, ISiteContext siteContext)
        {
            this.bus = bus;
            this.siteContext = siteContext;
        }

        /// <summary>
        /// A null requestIds is treated as empty and yields an empty list. Ids with no matching
        /// file are left out, so the result is the completed subset in input order.
        /// </summary>
        [return:JSONReturnBinder]
        public ICollection<string> GetCompletedRequests(string[] requestIds)
        {
            Logger.Debug("Checking for {0} Completed Requests.", requestIds == null ? 0 : requestIds.Length);

            var completedRequests = new List<string>();

            foreach(var requestId in requestIds ?? new string[0])
            {
               // The id is used as the file name, so callers pass the RequestId values returned by
               // FetchCharts.
               var filename = Context.Server.MapPath(string.Format("../work/charts/{0}.png", requestId));
               var completed = File.Exists(filename);

               if(completed)
               {
                   completedRequests.Add(requestId);
               }

               Logger.Debug("Request id: {0}, Filename: {1}, Completed: {2}", requestId, filename, completed);       
            }

            return completedRequests;
        }

        /// <summary>
        /// Builds the argument string for one chart. The time window is picked from ChartDuration
        /// and the data definitions and labels from the component type, and the data file is named
        /// after the component's Target.
        /// </summary>
        private string CreateChartCommand(ChartDefinition chart, int width, int height)
        {
            string rrdGraphParameters = "";
            // This default window covers durations up to 1440, including zero or negative values.
            // For example, a ChartDuration of 5000 falls in the 1440–10800 band and gets
            // end-12000m with step 1800, and anything above 129600 gets end-365d.
            var timeString = string.Format(" --end now --start end-2000m --step 300 -w {0} -h {1} ", width, height);
            if (chart.ChartDuration > 1440 && chart.ChartDuration <= 10800)
            {
                timeString = string.Format(" --end now --start end-12000m --step 1800 -w {0} -h {1} ", width, height);
            }
            else if (chart.ChartDuration > 10800 && chart.ChartDuration <= 43200)
            {
                timeString = string.Format(" --end now --start end-800h --step 7200 -w {0} -h {1} ", width, height);
            }
            else if (chart.ChartDuration > 43200 && chart.ChartDuration <= 129600)
            {
                timeString = string.Format(" --end now --start end-90d --step 86400 -w {0} -h {1} ", width, height);
            }
            else if (chart.ChartDuration > 129600)
            {
                timeString = string.Format(" --end now --start end-365d --step 86400 -w {0} -h {1} ", width, height);
            }

            // The type is compared lower-cased, so "CPU" matches "cpu". Any unrecognised type
            // falls through to a single ds0 MAX series.
            switch (chart.DeviceComponent.Type.ToLower())
            {
                case "interface":
                    // Inbound ds0 is drawn as a filled area and outbound ds1 as a line, with the
                    // maximum and average of each printed below the chart.
                    rrdGraphParameters = @" {0} DEF:in={1}.rrd:ds0:AVERAGE DEF:out={1}.rrd:ds1:AVERAGE AREA:in#32CD32:""Inbound traffic"" LINE1:out#0000FF:""Outbound traffic\l"" -u 100 -l 0 VDEF:inmax=in,MAXIMUM VDEF:inavg=in,AVERAGE VDEF:outmax=out,MAXIMUM VDEF:outavg=out,AVERAGE GPRINT:inmax:""Max In=%6.2lf %Sbps"" GPRINT:inavg:""Avg In=%6.2lf %Sbps\l"" GPRINT:outmax:""Max Out=%6.2lf %Sbps"" GPRINT:outavg:""Avg Out=%6.2lf %Sbps\l"" -t ""{2}"" -v ""Bytes per second""";
                    rrdGraphParameters = string.Format(rrdGraphParameters, timeString, chart.DeviceComponent.Target, chart.Title, chart.YLegend);

                    break;
                case "cpu":
                    // Here the legend text is fixed to "MAX CPU", and the chart's YLegend fills
                    // the vertical label slot {4}.
                    rrdGraphParameters = @" {0} DEF:cpumax={1}.rrd:ds0:MAX AREA:cpumax#32CD32:""{2}"" -t ""{3}"" -v ""{4}""";
                    rrdGraphParameters = string.Format(rrdGraphParameters, timeString, chart.DeviceComponent.Target, "MAX CPU", chart.Title, chart.YLegend);

                    break;
                case "disk":
                    rrdGraphParameters = @" {0} DEF:diskave={1}.rrd:ds0:AVERAGE AREA:diskave#32CD32:""{2}"" -t ""{3}"" -v ""{4}""";
                    rrdGraphParameters = string.Format(rrdGraphParameters, timeString, chart.DeviceComponent.Target, "AVE Disk", chart.Title, chart.YLegend);
                    break;

                default:
                    rrdGraphParameters = @" {0} DEF:dsave={1}.rrd:ds0:MAX  AREA:dsave#32CD32:""{2}"" -t ""{3}"" -v ""{4}""";
                    rrdGraphParameters = string.Format(rrdGraphParameters, timeString, chart.DeviceComponent.Target, "AVE", chart.Title, chart.YLegend);
                    break;
            }

            return rrdGraphParameters;
        }

        [return: JSONReturnBinder]
        public IEnumerable<FetchChartReceiptDTO> FetchCharts([JSONBinder("requests")] ChartRequestDTO[] requests, int duration, int width, int height)
        {
            var fetchReceipts = new List<FetchChartReceiptDTO>();
            // Keyed by collector bus id, so each collector gets one batch no matter how many of
            // its charts are requested.
            var requestsByCollector = new Dictionary<string, List<GraphFetchRequest>>();

            using (var session = NHSessionFactory.OpenSession())
            {
                using (var txn = session.BeginTransaction())
                {
                    foreach (ChartRequestDTO request in requests)
                    {
                        var parameters = "";
                        var collectorQueueName = "";

                        switch (request.ChartSource.ToLower())
                        {
                            case ("database"):
                                var details = session.Get<ChartDefinition>(request.Id);
                                if (details == null) continue;
                                // The requested duration replaces the stored one before the time
                                // window is chosen.
                                details.ChartDuration = duration;

                                // The defaults of 200 by 50 are written back to the method
                                // parameters, so they also apply to later database requests in the
                                // loop. Uptime charts do not use width or height.
                                if(width <= 0) width = 200;
                                if(height <= 0) height = 50;

                                parameters = CreateChartCommand(details, width, height);
                                

                                if (details.DeviceComponent.Device.OwningAgentCollector == null)
                                {
                                    continue;
                                }
                                
                                collectorQueueName = details.DeviceComponent.Device.OwningAgentCollector.BusId;

                                break;

                            case ("uptime"):
                                var networkDevice = session.Get<NetworkedDevice>(request.Id);
                                if (networkDevice == null) continue;
                                
                                // Uptime data is read from a file named after the device's
                                // UniversalId with "_uptime" appended.
                                var rrdFilename = string.Concat(networkDevice.UniversalId, "_uptime");
                                string timeString = " --end now --start end-2d --step 120 ";
                                // Uses a fixed two-day window. The CDEF multiplies the stored
                                // value by 100 for display as a percentage, and the axis upper
                                // limit is set to 100.
                                parameters = string.Format(@" DEF:dsave={1}.rrd:input:MAX {0} {3} {4} {5} AREA:uptime#32CD32 -t ""{2}"" -l 0",
                                    timeString, rrdFilename, "Device Uptime Chart", "--vertical-label \"% Uptime\"", "--upper-limit=100", "CDEF:uptime=dsave,100,*");

                                if (networkDevice.OwningAgentCollector != null)
                                {
                                    collectorQueueName = networkDevice.OwningAgentCollector.BusId;
                                }
                                else
                                {
                                    continue;
                                }
                                break;

                            default:
                                continue;
                        }

                        // A new correlation id ties the message to its receipt. It becomes both
                        // the RequestId and the PNG file name in the receipt URL.
                        var fetchRequest = new GraphFetchRequest()
                                           {
                                               CorrelationId = System.Guid.NewGuid(),
                                               Arguments = parameters,
                                               Verbose = false,
                                                                                   };

                        if (!requestsByCollector.ContainsKey(collectorQueueName))
                        {
                            requestsByCollector.Add(collectorQueueName, new List<GraphFetchRequest>());
                        }

                        requestsByCollector[collectorQueueName].Add(fetchRequest);

                        fetchReceipts.Add(new FetchChartReceiptDTO()
                                          {
                                              Id = request.Id,
                                              ChartSource = request.ChartSource,
                                              Url = siteContext.GetUrl(string.Format("work/charts/{0}.png", fetchRequest.CorrelationId)),
                                              RequestId = fetchRequest.CorrelationId.ToString()
                                          });
                    }
                    
                    // The commit happens before any message is sent, so a failure here throws
                    // before the bus is used.
                    txn.Commit();
                }
            }




            // Sends one batch per collector, carrying every request grouped under its bus id.
            foreach (var collectorQueue in requestsByCollector.Keys)
            {
                var queueName = collectorQueue;
                bus.BatchSend(queueName, requestsByCollector[queueName].ToArray());
            }

            return fetchReceipts;
        }
    }
}
