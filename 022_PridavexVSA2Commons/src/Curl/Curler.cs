using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Pridavex.VSA2.Commons.Curl
{
    public class Curler : ICurler
    {
        public JToken Json(string url, Dictionary<string, string> parameters)
        {
            return JToken.Parse(Text(url, parameters));
        }

        public JToken Json(string url)
        {
            return Json(url, new Dictionary<string, string>());
        }

        public void File(string url, string dest)
        {
            using (var client = new WebClient())
                client.DownloadFile(url, dest);
        }

        public string Text(string url, Dictionary<string, string> parameters)
        {
            using (var client = new WebClient())
                return client.DownloadString(WithQuery(url, parameters));
        }

        public string Text(string url)
        {
            return Text(url, new Dictionary<string, string>());
        }

        private static string WithQuery(string url, Dictionary<string, string> parameters)
        {
            if (parameters == null || parameters.Count == 0)
                return url;
            var query = string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")).ToArray());
            return url + (url.Contains("?") ? "&" : "?") + query;
        }
    }
}
