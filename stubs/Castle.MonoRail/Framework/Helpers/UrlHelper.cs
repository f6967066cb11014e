// Stand-in for Castle MonoRail 2.x: builds <application>/[area/]controller/action.rails[?query] URLs; area and
// controller default to the current request's.
using System;
using System.Collections;
using System.Linq;
using System.Web;

namespace Castle.MonoRail.Framework.Helpers
{
    public class UrlHelper : AbstractHelper
    {
        public UrlHelper()
        {
        }

        public UrlHelper(IEngineContext engineContext)
            : base(engineContext)
        {
        }

        /// <summary>Keys: controller, action, area, querystring (a string or a dictionary).</summary>
        public string For(IDictionary parameters)
        {
            var current = CurrentContext.CurrentControllerContext;
            var controller = (string)parameters["controller"] ?? (current == null ? null : current.Name);
            var action = (string)parameters["action"];
            if (controller == null || action == null)
                throw new ArgumentException("A URL needs a controller and an action");
            var area = parameters.Contains("area") ? (string)parameters["area"] : (current == null ? null : current.AreaName);

            var url = CurrentContext.ApplicationPath + "/" + (string.IsNullOrEmpty(area) ? "" : area.Trim('/') + "/")
                      + controller + "/" + action + ".rails";
            var query = parameters["querystring"];
            var queryDictionary = query as IDictionary;
            var queryText = queryDictionary == null
                ? query as string
                : string.Join("&", queryDictionary.Keys.Cast<object>().Select(k => HttpUtility.UrlEncode(k.ToString()) + "=" + HttpUtility.UrlEncode(Convert.ToString(queryDictionary[k]))));
            return string.IsNullOrEmpty(queryText) ? url : url + "?" + queryText.TrimStart('?');
        }
    }
}
