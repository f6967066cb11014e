/*
 * Contract for fetching a URL as a JSON token or as text, optionally with named string parameters,
 * or into a destination file.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Pridavex.VSA2.Commons.Curl
{
    public interface ICurler
    {
        JToken Json(string url, Dictionary<string, string> parameters);
        JToken Json(string url);
        void File(string url, string dest);
        string Text(string url, Dictionary<string, string> parameters);
        string Text(string url);
    }
}
