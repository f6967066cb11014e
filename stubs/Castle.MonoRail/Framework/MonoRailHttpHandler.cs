// Stand-in for Castle MonoRail 2.x: the handler for *.rails: maps ~/[area/]controller/action.rails to a
// controller (from the application's Windsor container when the HttpApplication is an IContainerAccessor) and
// runs the action; views come from the application's Views folder.
using System;
using System.Web;
using System.Web.SessionState;
using Castle.MonoRail.Views.Brail;
using Castle.Windsor;

namespace Castle.MonoRail.Framework
{
    public class MonoRailHttpHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            var accessor = context.ApplicationInstance as IContainerAccessor;
            Process(new HttpContextWrapper(context), accessor == null ? null : accessor.Container);
        }

        public static void Process(HttpContextBase context, IWindsorContainer container)
        {
            var path = context.Request.AppRelativeCurrentExecutionFilePath ?? string.Empty;
            if (path.StartsWith("~", StringComparison.Ordinal))
                path = path.Substring(1);
            var dot = path.LastIndexOf('.');
            if (dot > path.LastIndexOf('/'))
                path = path.Substring(0, dot);
            var parts = path.Trim('/').Split('/');
            if (parts.Length < 2)
                throw new HttpException(404, "No controller and action in " + context.Request.Path);
            var action = parts[parts.Length - 1].ToLowerInvariant();
            var name = parts[parts.Length - 2].ToLowerInvariant();
            var area = string.Join("/", parts, 0, parts.Length - 2).ToLowerInvariant();

            var type = ControllerTree.Instance.GetController(area, name);
            if (type == null)
                throw new HttpException(404, string.Format("No controller '{0}' in area '{1}'", name, area));

            var services = new MonoRailServices(ControllerTree.Instance, new BrailViewEngine(context.Server.MapPath("~/Views")), container);
            var engineContext = new EngineContext(context, services);
            var controller = (IController)services.CreateController(type);
            try
            {
                controller.Process(engineContext, new ControllerContext(name, area, action, ControllerDescriptor.For(type)));
            }
            finally
            {
                services.ReleaseController(controller);
            }
        }
    }
}
