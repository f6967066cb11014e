// Stand-in for Castle MonoRail 2.x: runs one action of a controller: picks the public method named by the
// request, invokes it, then writes its [JSONReturnBinder] result as JSON or renders the selected view within its
// layouts; an exception goes to the [Rescue] controller, or else up to the application's Error event.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Web;
using Castle.Core.Logging;
using Newtonsoft.Json;

namespace Castle.MonoRail.Framework
{
    public abstract class Controller : IController
    {
        private ILogger logger = NullLogger.Instance;

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value ?? NullLogger.Instance; }
        }

        public IEngineContext Context { get; private set; }
        public IControllerContext ControllerContext { get; private set; }
        public IDictionary PropertyBag { get { return ControllerContext.PropertyBag; } }
        public HttpRequestBase Request { get { return Context.Request; } }
        public HttpResponseBase Response { get { return Context.Response; } }
        public NameValueCollection Params { get { return Context.Params; } }
        public string Name { get { return ControllerContext.Name; } }
        public string AreaName { get { return ControllerContext.AreaName; } }
        public string Action { get { return ControllerContext.Action; } }

        /// <summary>Where this controller's views are, below the Views folder: [area/]name.</summary>
        public string ViewFolder
        {
            get { return string.IsNullOrEmpty(AreaName) ? Name : AreaName + "/" + Name; }
        }

        public void Initialize(IEngineContext engineContext, IControllerContext controllerContext)
        {
            Context = engineContext;
            ControllerContext = controllerContext;
        }

        public void CancelView()
        {
            ControllerContext.SelectedViewName = null;
        }

        public void CancelLayout()
        {
            ControllerContext.LayoutNames = null;
        }

        public void RenderView(string name)
        {
            ControllerContext.SelectedViewName = ViewFolder + "/" + name;
        }

        public void RenderSharedView(string name)
        {
            ControllerContext.SelectedViewName = name;
        }

        public void RenderText(string text)
        {
            CancelView();
            Response.Write(text);
        }

        public void Redirect(string url)
        {
            CancelView();
            Response.Redirect(url, false);
        }

        // explicit, so that "Process" in a controller still names System.Diagnostics.Process
        void IController.Process(IEngineContext engineContext, IControllerContext controllerContext)
        {
            RunAction(engineContext, controllerContext);
        }

        protected virtual void RunAction(IEngineContext engineContext, IControllerContext controllerContext)
        {
            Initialize(engineContext, controllerContext);
            engineContext.CurrentController = this;
            engineContext.CurrentControllerContext = controllerContext;

            var overloads = controllerContext.ControllerDescriptor.Actions[controllerContext.Action] as IEnumerable;
            var method = overloads == null ? null : SelectMethod(overloads.Cast<MethodInfo>().ToList());
            if (method == null)
                throw new HttpException(404, string.Format("Controller '{0}' has no action '{1}'", Name, Action));

            var layout = FindAttribute<LayoutAttribute>(method);
            controllerContext.LayoutNames = layout == null ? null : layout.LayoutNames;
            controllerContext.SelectedViewName = ViewFolder + "/" + Action;
            foreach (var filter in method.GetCustomAttributes(typeof(TransformFilterAttribute), true)
                .Concat(GetType().GetCustomAttributes(typeof(TransformFilterAttribute), true)).Cast<TransformFilterAttribute>())
            {
                Response.Filter = (Stream)Activator.CreateInstance(filter.TransformFilterType, Response.Filter);
            }

            object result;
            try
            {
                result = method.Invoke(this, BuildMethodArguments(method.GetParameters()));
            }
            catch (Exception e)
            {
                var exception = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                var rescue = FindAttribute<RescueAttribute>(method);
                if (rescue == null)
                    ExceptionDispatchInfo.Capture(exception).Throw();
                Rescue(rescue.RescueController, exception);
                return;
            }

            if (method.ReturnParameter.IsDefined(typeof(JSONReturnBinderAttribute), false)) // Mono fails on inherit for return parameters
            {
                CancelView();
                Response.ContentType = "application/json";
                Response.Write(JsonConvert.SerializeObject(result));
                return;
            }
            RenderSelectedView();
        }

        /// <summary>The values for the action's parameters; this plain controller runs only actions without any.</summary>
        protected virtual object[] BuildMethodArguments(ParameterInfo[] parameters)
        {
            if (parameters.Length > 0)
                throw new InvalidOperationException("Controller binds no action parameters; derive from SmartDispatcherController");
            return new object[0];
        }

        /// <summary>Among overloads of the action, the one whose parameters the request names the most of.</summary>
        protected virtual MethodInfo SelectMethod(System.Collections.Generic.IList<MethodInfo> overloads)
        {
            return overloads.OrderByDescending(m => m.GetParameters().Count(p => Params[p.Name] != null))
                .ThenBy(m => m.GetParameters().Length)
                .FirstOrDefault();
        }

        protected void RenderSelectedView()
        {
            var viewName = ControllerContext.SelectedViewName;
            if (viewName == null)
                return;
            Context.Services.ViewEngine.Process(viewName, ControllerContext.LayoutNames, PropertyBag, Context, Response.Output);
        }

        private void Rescue(Type rescueControllerType, Exception exception)
        {
            var rescuer = Context.Services.CreateController(rescueControllerType);
            try
            {
                Response.ClearContent();
                string area, name;
                ControllerTree.NameOf(rescueControllerType, out area, out name);
                var rescueContext = new ControllerContext(name, area, "rescue", ControllerDescriptor.For(rescueControllerType));
                var layout = (LayoutAttribute)Attribute.GetCustomAttribute(rescueControllerType, typeof(LayoutAttribute), true);
                rescueContext.LayoutNames = layout == null ? null : layout.LayoutNames;
                var controller = rescuer as Controller;
                if (controller != null)
                    controller.Initialize(Context, rescueContext);
                ((IRescueController)rescuer).Rescue(exception, this, ControllerContext);
                if (controller != null)
                    controller.RenderSelectedView();
            }
            finally
            {
                Context.Services.ReleaseController(rescuer);
            }
        }

        private T FindAttribute<T>(MethodInfo method) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(method, typeof(T), true)
                   ?? (T)Attribute.GetCustomAttribute(GetType(), typeof(T), true);
        }
    }
}
