using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using Castle.MonoRail.Framework;
using Newtonsoft.Json.Linq;
using NHibernate;
using Pridavex.VSA2.Model.Profiles;
using Pridavex.VSA2.Model.Targets;
using Pridavex.VSA2.Web.Exceptions;
using Pridavex.VSA2.Web.Modules;
using Xunit;

namespace Pridavex.Tests.P025
{
    public class WebTests : IClassFixture<WebFixture>
    {
        private readonly WebFixture web;

        public WebTests(WebFixture web)
        {
            this.web = web;
        }

        [Fact]
        public void ApplicationStartJoinsControllersQueriesAndScopers()
        {
            Assert.Equal(typeof(Pridavex.VSA2.Web.Controllers.VersionController), ControllerTree.Instance.GetController("knd", "version"));
            Assert.NotNull(((NHibernate.Engine.ISessionFactoryImplementor)web.Factory).GetNamedSQLQuery("vsa-sessioninfo"));
            Assert.Contains(web.Container.Kernel.GetHandlers(typeof(Pridavex.VSA2.Commons.NHibernate.INHSessionScoper)),
                x => x.ComponentModel.Implementation == typeof(Pridavex.VSA2.AppServices.VSA.UserNHSessionScoper));
            // every controller the container holds can be built for a request
            var answer = web.Run("util/getusertime.rails");
            foreach (var handler in web.Container.Kernel.GetAssignableHandlers(typeof(IController)))
                Assert.Equal(Castle.MicroKernel.HandlerState.Valid, handler.CurrentState);
            Assert.Equal("application/json", answer.ContentType);
        }

        [Fact]
        public void DeploymentStatusAndVersionPages()
        {
            var status = JObject.Parse(web.Run("knd/deploymentstatus/index.rails").Text);
            Assert.Equal(typeof(WebVSAContext).Assembly.GetName().Version.ToString(), (string)status["WebVersion"]);
            Assert.False((bool)status["IsNetworkDiscoveryServiceRunning"]);

            var version = web.Run("knd/version/networkdiscovery.rails");
            Assert.Equal("text/plain", version.ContentType);
            Assert.Equal(typeof(WebVSAContext).Assembly.GetName().Version.ToString(), version.Text);
        }

        [Fact]
        public void UtilAnswersUserTimeEchoesAndTestPage()
        {
            var user = WebFixture.Admin(timeZoneOffset: 120);
            var userTime = (DateTime)JToken.Parse(web.Run("util/getusertime.rails", user: user).Text);
            Assert.InRange((userTime - DateTime.Now).TotalMinutes, 119, 121);
            Assert.Equal(new DateTime(2020, 1, 1, 8, 0, 0), (DateTime)JToken.Parse(web.Run("util/echotime.rails", "userTime=2020-01-01T10:00:00", user).Text));

            var schedule = JObject.Parse(web.Run("util/echoschedule.rails", "schedule=" + HttpUtility.UrlEncode("{\"RunAt\":\"2021-05-06T07:08:00\",\"Stagger\":15}")).Text);
            Assert.Equal(15, (int)schedule["Stagger"]);
            Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 0), (DateTime)schedule["RunAt"]);

            var page = web.Run("util/testpage.rails").Text;
            Assert.Contains("<h1>Test page</h1>", page);
            Assert.Contains("var siteRoot = '/MvcControllers';", page);
            Assert.Contains("<div id=\"scripted-content\">", page);
        }

        [Fact]
        public void GlobalStatusCountsEnabledCollectors()
        {
            var before = (int)JObject.Parse(web.Run("global/getglobalstatussummary.rails").Text)["ActiveCollectors"];
            var enabled = new AgentCollector { Device = Device(1001) };
            var disabled = new AgentCollector { Device = Device(1002), Disabled = true };
            Save(enabled.Device, enabled, disabled.Device, disabled);
            Assert.Equal(before + 1, (int)JObject.Parse(web.Run("global/getglobalstatussummary.rails").Text)["ActiveCollectors"]);
        }

        [Fact]
        public void FetchChartsSendsRequestsToTheCollectorAndReportsFinishedImages()
        {
            var collector = new AgentCollector { Device = Device(555000001) };
            var device = Device(2001);
            device.OwningAgentCollector = collector;
            var component = new DeviceComponent { Device = device, Type = "cpu", Target = "dev2001_cpu" };
            var chart = new ChartDefinition { DeviceComponent = component, Title = "CPU", YLegend = "%" };
            Save(collector.Device, collector, device, component, chart);

            var requests = "[{\"Id\":" + chart.Id + ",\"ChartSource\":\"database\"},{\"Id\":" + device.Id + ",\"ChartSource\":\"uptime\"}]";
            var receipts = JArray.Parse(web.Run("graph/fetchcharts.rails", "duration=60&width=300&height=80&requests=" + HttpUtility.UrlEncode(requests)).Text);
            Assert.Equal(new[] { "database", "uptime" }, receipts.Select(x => (string)x["ChartSource"]));
            var ids = receipts.Select(x => (string)x["RequestId"]).ToArray();
            Assert.EndsWith("work/charts/" + ids[0] + ".png", (string)receipts[0]["Url"]);

            var sent = QueueMessages("discovery.foragents").Single(x => x.Contains(ids[0]));
            Assert.Contains("555000001", sent);
            Assert.Contains(ids[1], sent);
            Assert.Contains("DEF:cpumax=dev2001_cpu.rrd:ds0:MAX", sent);
            Assert.Contains("-w 300 -h 80", sent);

            Directory.CreateDirectory(Path.Combine(web.Root, "work", "charts"));
            File.WriteAllText(Path.Combine(web.Root, "work", "charts", ids[1] + ".png"), "png");
            var completed = JArray.Parse(web.Run("graph/getcompletedrequests.rails", "requestIds=" + ids[0] + "&requestIds=" + ids[1]).Text);
            Assert.Equal(new[] { ids[1] }, completed.Select(x => (string)x));
        }

        [Fact]
        public void ProfilesFetchListAndDelete()
        {
            var scan = new NMapScanProfile { Name = "Zeta scan", Description = "all ports", EnableOSScan = true, SNMPCommunity = "public", IntervalAmount = 2 };
            var ping = new NMapPingProfile { Name = "Quick ping", CommandLine = "-sP", UseCommandLine = true };
            Save(scan, new NMapScanProfile { Name = "Alpha scan" }, ping);

            var scanDto = JObject.Parse(web.Run("profile/getscanprofile.rails", "id=" + scan.Id).Text);
            Assert.Equal("Zeta scan", (string)scanDto["Name"]);
            Assert.True((bool)scanDto["EnableOSScan"]);
            Assert.Equal("scan", (string)scanDto["profileType"]);
            var pingDto = JObject.Parse(web.Run("profile/getpingprofile.rails", "id=" + ping.Id).Text);
            Assert.Equal("-sP", (string)pingDto["CommandLine"]);
            Assert.Equal("ping", (string)pingDto["profileType"]);

            var grid = JObject.Parse(web.Run("profile/getscanprofilesforview.rails", "sort=Name&dir=DESC").Text);
            var names = grid["rows"].Select(x => (string)x["Name"]).ToList();
            Assert.Equal(names.OrderByDescending(x => x).ToList(), names);
            Assert.Equal(names.Count, (int)grid["total"]);
            Assert.Contains("EnableOSScan", grid["metaData"]["fields"].Select(x => (string)x["name"]));
            var pingGrid = JObject.Parse(web.Run("profile/getpingprofilesforview.rails", "").Text);
            Assert.Contains("Quick ping", pingGrid["rows"].Select(x => (string)x["Name"]));

            web.Run("profile/delete.rails", "id=" + ping.Id);
            using (var session = web.Factory.OpenSession())
                Assert.Null(session.Get<Profile>(ping.Id));
        }

        [Fact]
        public void LoadPackageIsTranslatedThroughTheFilter()
        {
            var package = web.Run("profile/loadpackage.rails").Text;
            Assert.Contains("name: 'Name'", package);
            Assert.DoesNotContain("@~", package);
        }

        [Fact]
        public void TechSupportRunsHqlAndShowsLogs()
        {
            Save(new ChartDefinition { Title = "techsupport chart" });
            var titles = JArray.Parse(web.Run("techsupport/getqueryresults.rails", "hql=" + HttpUtility.UrlEncode("select c.Title from ChartDefinition c where c.Title like 'techsupport%'")).Text);
            Assert.Equal(new[] { "techsupport chart" }, titles.Select(x => (string)x));
            var updated = web.Run("techsupport/execute.rails", "", form: new NameValueCollection { { "hql", "update ChartDefinition set YLegend = 'ms' where Title = 'techsupport chart'" } }).Text;
            Assert.Equal("1", updated);

            File.WriteAllText(Path.Combine(web.Root, "install", "MvcControllers", "Service", "logs", "service.log"), "collector started");
            Assert.Contains("<a href=\"getlog.rails?filename=service.log\">service.log</a>", web.Run("techsupport/logs.rails").Text);
            Assert.Equal("collector started", web.Run("techsupport/getlog.rails", "filename=service.log").Text);
            Assert.Contains("HQL query", web.Run("techsupport/index.rails").Text);
        }

        [Fact]
        public void ScriptCompletedListenerPublishesTheCompletion()
        {
            var correlationId = Guid.NewGuid();
            web.Run("agentlistener/messagefromscript.rails", "agentGuid=123456789&agentName=pc1.root&scriptId=42&sv_correlationId=" + correlationId
                + "&scriptSummary=" + HttpUtility.UrlEncode("Script failed in the if step 3"));

            var published = QueueMessages("discovery.service").Single(x => x.Contains(correlationId.ToString()));
            Assert.Contains("RouteMeToTheRightServiceScriptCompleted", published);
            Assert.Contains(">If</EndedIn>", published);
            Assert.Contains(">3</FailureStep>", published);
            Assert.Contains(">False</Succeeded>", published);
        }

        [Fact]
        public void FailingActionAnswersWithTheRescuePage()
        {
            var page = web.Run("techsupport/getlog.rails").Text;
            Assert.Contains("<h1>An error occurred</h1>", page);
            Assert.Contains("filename", page);
        }

        [Fact]
        public void FailingJsonActionAnswersWithAJsonError()
        {
            var answer = web.Run("techsupport/getqueryresults.rails", "hql=" + HttpUtility.UrlEncode("select x from NoSuchEntity x"));
            Assert.Equal(500, answer.StatusCode);
            Assert.Equal("application/json", answer.ContentType);
            Assert.NotNull((string)JObject.Parse(answer.Text)["error"]);
        }

        [Fact]
        public void FetchChartsSkipUnknownChartsButAnswerTheOthers()
        {
            var collector = new AgentCollector { Device = Device(555000002) };
            var device = Device(2002);
            device.OwningAgentCollector = collector;
            var component = new DeviceComponent { Device = device, Type = "cpu", Target = "dev2002_cpu" };
            var chart = new ChartDefinition { DeviceComponent = component, Title = "CPU", YLegend = "%" };
            Save(collector.Device, collector, device, component, chart);

            var requests = "[{\"Id\":987654,\"ChartSource\":\"database\"},{\"Id\":987654,\"ChartSource\":\"uptime\"},{\"Id\":" + chart.Id + ",\"ChartSource\":\"database\"}]";
            var receipts = JArray.Parse(web.Run("graph/fetchcharts.rails", "duration=2000&width=300&height=80&requests=" + HttpUtility.UrlEncode(requests)).Text);
            Assert.Equal(chart.Id.ToString(), (string)receipts.Single()["Id"]);
            var sent = QueueMessages("discovery.foragents").Single(x => x.Contains((string)receipts.Single()["RequestId"]));
            Assert.Contains("--step 1800 -w 300 -h 80", sent);
        }

        [Fact]
        public void WebContextNeedsASessionOutsideTheOpenPages()
        {
            var factory = web.Container.Resolve<IWebContextFactory>();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/MvcControllers/knd/version/networkdiscovery.rails", ""), new HttpResponse(TextWriter.Null));
            Assert.Equal(Pridavex.VSA2.Commons.VSA.MachineRestrictionLevel.Unrestricted, factory.Create().MachineAccess);

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/MvcControllers/util/getusertime.rails", ""), new HttpResponse(TextWriter.Null));
            Assert.Throws<NoSessionException>(() => factory.Create());
            HttpContext.Current = null;
        }

        [Fact]
        public void LoginReadsTheCookiesSessionFromTheVSATables()
        {
            using (var session = web.Factory.OpenSession())
            using (var command = session.Connection.CreateCommand())
            {
                command.CommandText = File.ReadAllText(Path.Combine(WebFixture.SiteFolder(), "vsa-session.sqlite.sql"));
                command.ExecuteNonQuery();
            }
            var factory = web.Container.Resolve<IWebContextFactory>();
            Func<string, WebVSAContext> login = cookie =>
            {
                var request = new HttpRequest("", "http://127.0.0.1/MvcControllers/global/getglobalstatussummary.rails", "");
                request.Cookies.Add(new HttpCookie("sessionId", cookie));
                HttpContext.Current = new HttpContext(request, new HttpResponse(TextWriter.Null));
                try { return factory.Create(); } finally { HttpContext.Current = null; }
            };

            var user = login("12345");
            Assert.Equal(3, user.AdminId);
            Assert.Equal("admin", user.AdminName);
            Assert.Equal(Pridavex.VSA2.Commons.VSA.MachineRestrictionLevel.Unrestricted, user.MachineAccess);
            Assert.Equal(1, user.LanguageId);
            Assert.Equal(6010000, user.VsaVersion);
            Assert.Equal(new[] { 1 }, user.PermissionKeys);
            Assert.Throws<NoSessionException>(() => login("999"));
        }

        private NetworkedDevice Device(decimal agentGuid)
        {
            var device = new NetworkedDevice { Name = "dev" + agentGuid, Ip = "10.0.0.1", PartitionId = 1, UniversalId = Guid.NewGuid() };
            device.Agent.Id = agentGuid;
            return device;
        }

        // saved as in a request of the administrator (the insert listeners read the request's context)
        private void Save(params object[] entities)
        {
            web.InRequest(WebFixture.Admin(), () =>
            {
                using (var session = web.Factory.OpenSession())
                using (var tx = session.BeginTransaction())
                {
                    foreach (var entity in entities)
                        session.SaveOrUpdate(entity);
                    tx.Commit();
                }
            });
        }

        private static string[] QueueMessages(string queue)
        {
            var root = Environment.GetEnvironmentVariable("MSMQ_FOLDER_ROOT") ?? Path.Combine(Path.GetTempPath(), "msmq");
            var folder = Path.Combine(root, "localhost", queue);
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(File.ReadAllText).ToArray() : new string[0];
        }
    }
}
