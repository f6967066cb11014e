using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Pridavex.Tests.P028
{
    // 028_PridavexWebControlsTELSAVIA/site/Controls.aspx (a ViewStateInSessionBasePage holding the 027 and 028
    // controls) served by stubs/web-host: rendered, then posted back through the grid's sort link.
    public class ControlsPageTests
    {
        private const int Port = 18270;

        [Fact]
        public void PageWithTheControlsRendersAndPostsBack()
        {
            WebHost.Start(Path.Combine(WebHost.Root(), "028_PridavexWebControlsTELSAVIA", "site"), "/controls", Port);
            try
            {
                string url = "http://127.0.0.1:" + Port + "/controls/Controls.aspx";
                CookieContainer cookies = new CookieContainer();
                string page = Request(url, null, cookies);
                Assert.Contains("SIZE16/General/go_login.gif", page);       // agent status column, per state
                Assert.Contains("SIZE16/General/stop_offline.gif", page);
                Assert.Contains("SIZE16/General/go_login_idle.gif", page);
                Assert.Contains("onclick=\"return singleMach(event, &quot;102&quot;);\"", page);
                Assert.Contains("title=\"Sort on Name\"", page);                // sort link
                Assert.Contains("value=\"Default\" name=\"_Name\"", page);       // two-way binder filled the fields
                Assert.Contains(">0:  leaf</a>", page);                         // entity data source hierarchy
                Assert.Contains("<td>C:\\temp</td>", page);                      // exclude paths data source
                Assert.Contains("<span id=\"filterRows\">0-30</span>", page);    // agent filter
                Assert.Contains("<span class=\"pastDue\">14:05:00 5-Mar-20</span>", page); // job schedule label
                Assert.Contains("InstallProgress.Status in (Downloading, Requested, Installing)", page); // antivirus agent filter
                Assert.Contains("<span id=\"xlate\">Antivirus</span>", page);    // translated label
                Assert.Matches("beta.*alpha.*gamma", Flat(page));

                Dictionary<string, string> form = new Dictionary<string, string>();
                foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                    form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
                form["__EVENTTARGET"] = Regex.Match(page, "title=\"Sort on Name\" href=\"javascript:__doPostBack\\(&#39;([^&]+)&#39;").Groups[1].Value;
                form["_Name"] = "Changed";
                form["_Days"] = "12";
                string posted = Request(url, form, cookies);
                Assert.Matches("alpha.*beta.*gamma", Flat(posted));              // sorted by the grid
                Assert.Contains("<img src=\"sort-asc.gif\" />", posted);
                Assert.Contains("<span id=\"extracted\">Changed/12/False</span>", posted); // binder read it back
            }
            finally
            {
                WebHost.Stop(Port);
            }
        }

        private static string Flat(string page)
        {
            return string.Join(" ", Regex.Matches(page, "class=\"name\">(\\w+)").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        private static string Request(string url, Dictionary<string, string> form, CookieContainer cookies)
        {
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
            request.CookieContainer = cookies;
            request.Timeout = 120000;
            if (form != null)
            {
                StringBuilder body = new StringBuilder();
                foreach (KeyValuePair<string, string> pair in form)
                    body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(pair.Key)).Append('=').Append(Uri.EscapeDataString(pair.Value));
                byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream s = request.GetRequestStream())
                    s.Write(bytes, 0, bytes.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}
