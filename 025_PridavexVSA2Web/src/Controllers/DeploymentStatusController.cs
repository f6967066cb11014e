/*
 * Reports deployment status as JSON for the knd area: the version of the assembly holding this
 * controller, and whether the network discovery service process is running.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Castle.MonoRail.Framework;

namespace Pridavex.VSA2.Web.Controllers
{
    [ControllerDetails(Area = "knd")]
    public class DeploymentStatusController : SmartDispatcherController
    {
        [return: JSONReturnBinder]
        public object Index()
        {
            var webVersion = GetType().Assembly.GetName().Version;
            bool isNetworkDiscoveryServiceRunning = IsNetworkDiscoveryServiceRunning();

            return new { WebVersion = webVersion.ToString(), IsNetworkDiscoveryServiceRunning = isNetworkDiscoveryServiceRunning };
        }

        private static bool IsNetworkDiscoveryServiceRunning()
        {
            // True only when exactly one process has this name, so having none or several both
            // report false.
            return Process
                .GetProcessesByName("Pridavex.NetworkDiscovery.Service")
                .Count() == 1;
        }
    }
}
