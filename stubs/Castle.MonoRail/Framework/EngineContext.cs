// Stand-in for Castle MonoRail 2.x: the IEngineContext over an HttpContextBase.
using System;
using System.Collections.Specialized;
using System.Web;

namespace Castle.MonoRail.Framework
{
    public class EngineContext : IEngineContext
    {
        private NameValueCollection parameters;

        public EngineContext(HttpContextBase underlyingContext, IMonoRailServices services)
        {
            UnderlyingContext = underlyingContext;
            Services = services;
        }

        public HttpContextBase UnderlyingContext { get; private set; }
        public HttpRequestBase Request { get { return UnderlyingContext.Request; } }
        public HttpResponseBase Response { get { return UnderlyingContext.Response; } }
        public HttpServerUtilityBase Server { get { return UnderlyingContext.Server; } }
        public IMonoRailServices Services { get; private set; }
        public IController CurrentController { get; set; }
        public IControllerContext CurrentControllerContext { get; set; }

        public NameValueCollection Params
        {
            get
            {
                if (parameters == null)
                {
                    parameters = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
                    if (Request.QueryString != null)
                        parameters.Add(Request.QueryString);
                    if (Request.Form != null)
                        parameters.Add(Request.Form);
                }
                return parameters;
            }
        }

        public string ApplicationPath
        {
            get { return (Request.ApplicationPath ?? string.Empty).TrimEnd('/'); }
        }
    }
}
