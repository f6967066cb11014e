/*
 * Handles exceptions that escape a controller action by checking the failed action's methods to
 * choose between a JSON error body and the shared generic error view, then logs the exception and
 * stores it for the view.
 */
using Castle.Core.Logging;
using Castle.MonoRail.Framework;
using Pridavex.Commons.VSA.Utility;
using System.Linq;

namespace Pridavex.VSA2.Web.Controllers.Rescues
{
    public class GlobalRescueController : SmartDispatcherController, IRescueController
    {
        private MarkupXlator xlator;

        public GlobalRescueController(MarkupXlator xlator)
        {
            this.xlator = xlator;
        }

        public void Rescue(System.Exception exception, IController controller, IControllerContext controllerContext)
        {
            // Every method listed under the action name is checked; if any has
            // JSONReturnBinderAttribute on its return value, the caller expects JSON.
            var isJson = (controllerContext.ControllerDescriptor
                .Actions[controllerContext.Action] as System.Collections.IEnumerable).Cast<System.Reflection.MethodInfo>()
                .SelectMany(action => action.ReturnTypeCustomAttributes.GetCustomAttributes(typeof(JSONReturnBinderAttribute), true),
                            (action, attr) => attr)
                .Any();

            if (isJson)
            {
                Response.StatusCode = 500;
                Response.ContentType = "application/json";
                // Only the message is serialized, for example {"error":"Not found"}, so no stack
                // trace reaches the client.
                RenderText(Newtonsoft.Json.JsonConvert.SerializeObject(new { error = exception.Message }));
            }
            else
            {
                RenderSharedView("rescues/generic");
            }
            Logger.Error("Uncaught Exception", exception);
            PropertyBag["exception"] = exception;
        }
    }
}
