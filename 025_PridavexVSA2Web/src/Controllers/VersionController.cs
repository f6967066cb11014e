/*
 * Reports the running web assembly's version as plain text under the "knd" area, with the view
 * cancelled so only the dotted version string is written.
 */
using Castle.MonoRail.Framework;
using Pridavex.VSA2.Commons;
using System;

namespace Pridavex.VSA2.Web.Controllers
{
    [ControllerDetails(Area = "knd")]
    public class VersionController : SmartDispatcherController
    {
        public void NetworkDiscovery()
        {
            var kasVersion = GetType().Assembly.GetName().Version;
            CancelView();
            Response.ContentType = "text/plain";
            Response.Write(kasVersion.ToString());
        }
    }
}
