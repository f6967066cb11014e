// Stand-in for Castle MonoRail 2.x: one request as the framework sees it.
using System.Collections.Specialized;
using System.Web;

namespace Castle.MonoRail.Framework
{
    public interface IEngineContext
    {
        HttpContextBase UnderlyingContext { get; }
        HttpRequestBase Request { get; }
        HttpResponseBase Response { get; }
        HttpServerUtilityBase Server { get; }

        /// <summary>Query string and form values, the form's last.</summary>
        NameValueCollection Params { get; }

        /// <summary>The application's virtual path without a trailing slash ("" at the site root).</summary>
        string ApplicationPath { get; }

        IMonoRailServices Services { get; }
        IController CurrentController { get; set; }
        IControllerContext CurrentControllerContext { get; set; }
    }
}
