/*
 * Configures IIS 7 by running appcmd.exe twice. The first run adds an MvcControllers application
 * to "Default Web Site", backed by the MvcControllers folder of the install root. The second run
 * adds a KRails handler that sends *.rails requests to the ASP.NET 2.0 ISAPI module for that
 * application. The order matters because the second command targets the application the first one
 * creates. A nonzero appcmd exit code throws InvalidOperationException and stops the sequence.
 */
using System;
using System.IO;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.Commons.Utility.Paths;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.IISConfiguration
{
    public class IIS7Configurer : IISConfigurer
    {
        public void ConfigureWebServer()
        {
            RegisterExtensionOnIIS7();
        }

        private void RegisterExtensionOnIIS7()
        {
            Log("Setting Up IIS 7.");
            CreateMvcControllersApplication();
            RegisterRailsExtensionForVirtualDirectory();
        }

        private void CreateMvcControllersApplication()
        {
            string directoryOfControllers = GetPhysicalPathMvcControllersDirectory();
            // Produces, for example, add app /site.name:"Default Web Site" /path:/MvcControllers
            // /physicalPath:"<install root>\MvcControllers".
            string command = string.Format(
                @"add app /site.name:""Default Web Site"" /path:/MvcControllers /physicalPath:""{0}""", 
                directoryOfControllers);

            RunAppCmd(command, "Could not create MvcControllers IIS Application.");
        }

        private static string GetPhysicalPathMvcControllersDirectory()
        {
            String pridavexRoot = PridavexPaths.GetPathPridavexRoot();
            return Path.Combine(pridavexRoot, "MvcControllers");
        }

        private void RegisterRailsExtensionForVirtualDirectory()
        {
            // The /+[...] syntax appends one handler entry to the handlers section at the "Default
            // Web Site/MvcControllers" location.
            RunAppCmd(@"set config ""Default Web Site/MvcControllers"" /section:handlers /+[name='KRails',path='*.rails',verb='*',modules='IsapiModule',scriptProcessor='%windir%\Microsoft.NET\Framework\v2.0.50727\aspnet_isapi.dll',resourceType='Unspecified',requireAccess='Script']",
                        "Can't register krail on IIS 7:387\n");
        }

        private void RunAppCmd(string arguments, string errorMessageOnFail)
        {
            // Resolves appcmd.exe under the inetsrv subfolder of the system folder instead of
            // relying on PATH.
            string systemRoot = Environment.GetFolderPath(Environment.SpecialFolder.System);
            var path = Path.Combine(systemRoot, @"inetsrv\appcmd.exe");
            Log("System Root: {0}", systemRoot);
            Log("AppCmd Path: {0}", path);
            Log("Running {0} {1}", path, arguments);
            var commandExecutor = new SimpleCommandLineExecutor();
            ExecutionResult executionResult = commandExecutor.Execute(path, arguments);
            // Output is logged before the exit code is checked, so appcmd's own message is visible
            // when the call fails.
            Log(executionResult.CombinedOutput);

            if (executionResult.ExitCode != 0)
            {
                string message = string.Format("Error running AppCmd.exe: {0}", errorMessageOnFail);
                throw new InvalidOperationException(message);   
            }
        }

        public void Log(string formatString, params object[] args)
        {
            Console.WriteLine(formatString, args);
        }

        public void Log(string message)
        {
            Console.WriteLine(message);
        }
    }
}
