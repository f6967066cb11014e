using System;
using System.IO;
using System.Net;
using Xunit;

namespace Pridavex.Tests.P026
{
    // VSASessionModule as the antivirus site (008_PridavexAppTELSAVIA/site, module in its web.config) runs it under
    // stubs/web-host, NHibernate on the site's SQLite settings. The module's own queries go to SQL Server through
    // KDatabase; there is none here, so they fail with a SqlException whose stack names the step that reached them.
    public class SessionModuleTests
    {
        private const int Port = 18260;

        [Fact]
        public void SessionCookieReachesTheSessionQueryAndLocalBatchIsKept()
        {
            string site = Path.Combine(WebHost.Root(), "008_PridavexAppTELSAVIA", "site");
            string local = Path.Combine(site, "local.config");
            bool ownLocal = !File.Exists(local);
            if (ownLocal)
                File.Copy(Path.Combine(site, "local.sqlite.config"), local);
            WebHost.Start(site, "/", Port);
            try
            {
                string callback = Request("ScriptCallback.aspx", "12345");
                Assert.Contains("SqlException", callback);
                Assert.Contains("KDatabase.InvokeSimpleQuery", callback);          // the session query of the cookie
                Assert.Contains("VSASessionModule.BeginRequest", callback);

                string batch = Request("ProcessBatch.aspx", null);
                Assert.Contains("VSASessionModule.ProcessEndRequest", batch);      // kept past BeginRequest to the end
                Assert.DoesNotContain("VSASessionModule.BeginRequest", batch);
            }
            finally
            {
                WebHost.Stop(Port);
                if (ownLocal)
                    File.Delete(local);
            }
        }

        private static string Request(string page, string sessionId)
        {
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create("http://127.0.0.1:" + Port + "/AntivirusTab/" + page);
            request.Timeout = 120000;
            if (sessionId != null)
                request.Headers.Add("Cookie", "sessionId=" + sessionId);
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (WebException e) when (e.Response != null)
            {
                using (StreamReader reader = new StreamReader(e.Response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
        }
    }
}
