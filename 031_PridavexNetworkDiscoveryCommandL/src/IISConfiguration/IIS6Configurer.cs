/*
 * Prepares IIS 6 to serve a named virtual directory. It creates the directory under the default
 * site's root, pointing at the MvcControllers folder of the install root, and then adds a .rails
 * script mapping to that directory's ScriptMaps metabase property. ConfigureWebServer runs these
 * steps in that order because the mapping's metabase path names the directory created in the first
 * step. All progress and errors are written to the console.
 */
using System;
using System.DirectoryServices;
using System.EnterpriseServices.Internal;
using System.IO;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.Commons.Utility.Paths;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.IISConfiguration
{
    public class IIS6Configurer : IISConfigurer
    {
        private readonly string virtualDirectoryName;

        public IIS6Configurer(string virtualDirectory)
        {
            virtualDirectoryName = virtualDirectory;
        }

        public void ConfigureWebServer()
        {
            CreateVirtualDirectory(virtualDirectoryName);
            RegisterExtensionOnIIS6(virtualDirectoryName);
        }

        private void RegisterExtensionOnIIS6(string virtualDirectory)
        {
            string metaBasePath =
                String.Format("IIS://localhost/W3SVC/1/ROOT/{0}", virtualDirectory);
            Log("Metabase Path: {0}",metaBasePath);

            // The value is a comma-separated entry: the extension, the handler DLL path, and a
            // flag field.
            const string newScriptMapping = ".rails,c:\\windows\\microsoft.net\\framework\\v2.0.50727\\aspnet_isapi.dll,1";
            Log("Property Value: {0}",newScriptMapping);

            SetSingleProperty(metaBasePath, "ScriptMaps", newScriptMapping);
        }

        /// <summary>
        /// Treats the property as multi-valued and adds newValue only when it is not already
        /// present. A repeated run therefore adds no duplicate entry and commits nothing. Any
        /// exception is logged and rethrown with `throw;`, which keeps its original stack trace.
        /// The message is compared with one fixed text so that case gets a specific log line.
        /// </summary>
        public void SetSingleProperty(string metabasePath, string propertyName, object newValue)
        {
            try
            {
                using (DirectoryEntry root = new DirectoryEntry(metabasePath))
                {
                    var property = root.Properties[propertyName];
                    if (!property.Contains(newValue))
                    {
                        Log("Setting Property on DirectoryEntry.");
                        root.Properties[propertyName].Add(newValue);
                        root.CommitChanges();
                    }
                    else
                    {
                        Log("Directory Entry Already Contains PRoperty. Doing nothing.");
                    }
                }
            }
            catch (Exception exception)
            {
                if ("HRESULT 0x80005006" == exception.Message)
                {
                    Log("Error: Property {0} does not exist at {1}", propertyName, metabasePath);
                }
                else
                {
                    Log("Error: Failed in SetSingleProperty with the following exception: \n{0}",exception);
                }
                throw;
            }
        }

        /// <summary>
        /// IISVirtualRoot.Create reports failure through the out message rather than by throwing. A
        /// non-empty message is therefore turned into an InvalidOperationException, which stops
        /// ConfigureWebServer before the script mapping is added.
        /// </summary>
        private void CreateVirtualDirectory(string virtualDirectory)
        {
            String directoryOfControllers = GetPhysicalPathMvcControllersDirectory();

            IISVirtualRoot root = new IISVirtualRoot();
            string errorMessage;
            root.Create(
                "IIS://localhost/W3SVC/1/Root",
                directoryOfControllers,
                virtualDirectory,
                out errorMessage);

            if (!errorMessage.IsNullOrEmpty())
            { 
                throw new InvalidOperationException(string.Format("Unable to create MvcControllers virtual directory: {0}", errorMessage));
            }
        }

        private string GetPhysicalPathMvcControllersDirectory()
        {
            String pridavexRoot = PridavexPaths.GetPathPridavexRoot();
            return Path.Combine(pridavexRoot, "MvcControllers");
        }

        public void Log(string formatString, params object[] args)
        {
            Console.WriteLine(formatString, args);
        }

        /// <summary>
        /// This overload passes the text straight to Console.WriteLine, so braces in the message
        /// are printed as-is and not read as format placeholders.
        /// </summary>
        public void Log(string message)
        {
            Console.WriteLine(message);
        }
    }
}
