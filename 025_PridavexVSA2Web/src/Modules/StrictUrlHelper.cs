using System.Linq;
using Castle.MonoRail.Framework;
using Castle.MonoRail.Framework.Helpers;
using System.Collections;
using System.Reflection;
using System;

namespace Pridavex.VSA2.Web.Modules
{
    /// <summary>
    /// Strict url helper.
    /// </summary>
    public class StrictUrlHelper : AbstractHelper
    {
        private UrlHelper helper;

        /// <summary>
        /// Initializes a new instance of the "StrictUrlHelper" class.
        /// </summary>
        public StrictUrlHelper()
        {
        }

        /// <summary>
        /// Initializes a new instance of the "StrictUrlHelper" class.
        /// </summary>
        public StrictUrlHelper(IEngineContext engineContext)
            : base(engineContext)
        {
            helper = new UrlHelper(engineContext);
        }

        /// <summary>
        /// Sets the context.
        /// </summary>
        /// <param name="engineContext">The engine context.</param>
        public override void SetContext(IEngineContext engineContext)
        {
            base.SetContext(engineContext);
            helper = new UrlHelper(engineContext);
        }

        /// <summary>
        /// Builds a URL for the specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>A formatted URL.</returns>
        public string For(IDictionary parameters)
        {
            // Easy access to values
            var controller = (string)parameters["controller"];
            var action = ((string)parameters["action"]).ToLower();

            // Use monorail-provided tools to get the controller type being requested
            var typeOfController = CurrentContext.Services.ControllerTree.GetController(string.Empty, controller);
            if (typeOfController == null)
            {
                throw new Exception(string.Format("Cannot build a url for controller '{0}' that does not exist", controller));
            }

            // Ensure the action requested is valid
            if (!typeOfController.GetMethods(BindingFlags.Public | BindingFlags.Instance).Any(x => x.Name.ToLower() == action))
            {
                CurrentContext.Response.ClearContent();
                throw new Exception(string.Format("Cannot build a url for controller '{0}' action '{1}' in view '{2}'", controller, action, CurrentContext.CurrentControllerContext.SelectedViewName));
            }

            return helper.For(parameters);
        }
    }
}
