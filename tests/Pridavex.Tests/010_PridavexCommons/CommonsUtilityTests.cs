using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Pridavex.Commons.Utility.Curl;
using Pridavex.Commons.Utility.Encryption;
using Pridavex.Commons.Utility.Globalization;
using Pridavex.Commons.Utility.HermesWebService;
using Pridavex.Commons.Utility.Paths;
using Pridavex.Commons.Utility.XML;
using Xunit;

namespace Pridavex.Tests.P010
{
    [Collection("P010 configuration")]
    public class CommonsUtilityTests
    {
        [Fact]
        public void EscapeXml_and_UnEscapeXml_round_trip_even_when_escaped_twice()
        {
            string escaped = XmlHelper.EscapeXml("<a x=\"1\">R&D</a>");

            Assert.Equal("&lt;a x=\"1\"&gt;R&amp;D&lt;/a&gt;", escaped);
            Assert.Equal(escaped, XmlHelper.EscapeXml(escaped));
            Assert.Equal("<a x=\"1\">R&D</a>", XmlHelper.UnEscapeXml(escaped.Replace("&", "&amp;")));
        }

        [Fact]
        public void Typed_attribute_readers_parse_or_fall_back_to_the_default()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<n i=' 42 ' big='3000000000' s='70000' d='2020-05-06' bad='x'/>");
            XmlNode node = doc.DocumentElement;

            Assert.Equal(42, XmlHelper.GetIntAttributeValue(node, "i"));
            Assert.Equal(-1, XmlHelper.GetIntAttributeValue(node, "big", -1));
            Assert.Equal(3000000000L, XmlHelper.GetLongAttributeValue(node, "big"));
            Assert.Equal((short)7, XmlHelper.GetShortAttributeValue(node, "s", 7));
            Assert.Equal(new DateTime(2020, 5, 6), XmlHelper.GetDateTimeAttributeValue(node, "d", "yyyy-MM-dd"));
            Assert.Equal(DateTime.MinValue, XmlHelper.GetDateTimeAttributeValue(node, "bad", "yyyy-MM-dd"));
            Assert.Equal("dflt", XmlHelper.GetAttributeValue(node, "missing", "dflt"));
        }

        [Fact]
        public void CoverData_covers_to_swapped_hex_pairs_and_uncovers_back()
        {
            // 'a' (0x61) xor 0x1f = 0x7e, stored with its two hex digits swapped.
            Assert.Equal("e7", CoverData.coverString("a", "1f"));

            string covered = CoverData.coverVal("test value 42", "0a1b2c");
            Assert.Equal(26, covered.Length);
            Assert.Equal("test value 42", CoverData.checkVal(covered, "0a1b2c"));
        }

        [Fact]
        public void Xlate_translates_and_formats_into_the_pseudo_locale()
        {
            Assert.Equal("##Řębőőŧ Řęqůĩřęđ", Xlate.Translate("Reboot Required", "qps-ploc"));
            Assert.Equal("##3 ŧħřęąŧş ŵęřę ħęąłęđ", Xlate.Format("{0} threats were healed", "qps-ploc", 3));
            Assert.Equal("3 of 4", Pridavex.Globalization.Xlate.Format("{0} of {1}", 3, 4));
            Assert.Equal("Reboot Required", Pridavex.Globalization.Xlate.Translate("Reboot Required"));
        }

        /// <summary>Runs CurlUtil in the configured domain.</summary>
        public class CurlRun : MarshalByRefObject
        {
            public string WebPages()
            {
                return PridavexPaths.GetPathWebPages();
            }

            public string Download(string url, string target, int maxSeconds)
            {
                try
                {
                    CurlUtil.DownloadViaCurl(url, target, maxSeconds);
                    return null;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
        }

        [Fact]
        public void DownloadViaCurl_fetches_a_file_served_on_127_0_0_1()
        {
            string root = Path.Combine(Path.GetTempPath(), "p010-curl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            int port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            AppDomain domain = null;
            try
            {
                CurlRun run = TestConfig.CreateWithAppSettings<CurlRun>(root, PridavexPaths.INSTALL_ROOT_SETTING, root, out domain);
                // The code runs <WebPages>install\curl.exe (Mono takes the backslash as a separator); here it is the system curl.
                string webPages = run.WebPages();
                Directory.CreateDirectory(Path.Combine(webPages, "install"));
                Symlink("/usr/bin/curl", Path.Combine(Path.Combine(webPages, "install"), "curl.exe"));
                Task serve = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("installer bytes");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                string target = Path.Combine(root, "downloaded.bin");

                Assert.Null(run.Download(string.Format("http://127.0.0.1:{0}/avgInstall.exe", port), target, 30));

                Assert.True(serve.Wait(5000));
                Assert.Equal("installer bytes", File.ReadAllText(target));
                // Nothing listening: curl's non-zero exit is reported as an exception.
                Assert.Contains("Exit Code", run.Download(string.Format("http://127.0.0.1:{0}/none", FreePort()), target, 5));
            }
            finally
            {
                listener.Close();
                if (domain != null) AppDomain.Unload(domain);
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void MakeMessageSysWSDuplexCall_answers_FAILURE_when_the_server_cannot_be_reached()
        {
            string payload = HermesWebServiceHelpers.CreateHermesDataPayload(new Pridavex.AlertMgmt.TemplateParameters());

            string[] reply = HermesWebServiceHelpers.MakeMessageSysWSDuplexCall(payload, "GeneralAlert", "AgentHandler", "Alerts", 0, 0, 0, "1");

            Assert.Equal("FAILURE", reply[0]);
            Assert.Contains("ksubscribers", reply[1]);
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void Symlink(string target, string link)
        {
            var ln = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ln", string.Format("-s \"{0}\" \"{1}\"", target, link)) { UseShellExecute = false });
            ln.WaitForExit();
            Assert.Equal(0, ln.ExitCode);
        }
    }
}
