/*
 * Turns an exception from a form action into a JSON error object for an ExtJS form instead of a
 * rendered view. Validation failures carry their per-field invalid values and are not logged. Any
 * other exception is logged with its controller and action, then wrapped whole. The JSON passes
 * through the injected MarkupXlator before it is written.
 */
using System;
using Castle.MonoRail.Framework;
using Pridavex.Commons.VSA.Utility;
using Pridavex.VSA2.Web.Exceptions;
using Newtonsoft.Json;

namespace Pridavex.VSA2.Web.Controllers
{
    public class ExtjsFormRescueController : SmartDispatcherController, IRescueController
    {
        private MarkupXlator xlator;

        public ExtjsFormRescueController(MarkupXlator xlator)
        {
            this.xlator = xlator;
        }

        public void Rescue(Exception exception, IController controller, IControllerContext controllerContext)
        {
            // Cancels the view so the response body holds only the JSON written below.
            CancelView();

            ExtjsFormError error = null;

            if (exception is InvalidDTOException)
            {
                error = new ExtjsFormError((exception as InvalidDTOException).InvalidValues);
            }
            else
            {
                error = new ExtjsFormError(exception);
                Logger.Error("Unable to process action {1} for controller {0} --> {2}", controllerContext.Name,
                             controllerContext.Action, exception);
            }

            String errorText = JsonConvert.SerializeObject(error);
            Response.Write(xlator.Transform(errorText));
        }
    }
}
