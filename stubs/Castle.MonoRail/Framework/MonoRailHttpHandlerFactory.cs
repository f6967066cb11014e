// Stand-in for Castle MonoRail 2.x: the handler factory web.config registers for *.rails.
using System.Web;

namespace Castle.MonoRail.Framework
{
    public class MonoRailHttpHandlerFactory : IHttpHandlerFactory
    {
        private static readonly MonoRailHttpHandler handler = new MonoRailHttpHandler();

        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            return handler;
        }

        public void ReleaseHandler(IHttpHandler handler)
        {
        }
    }
}
