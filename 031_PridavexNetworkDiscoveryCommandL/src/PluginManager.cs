/*
 * Discovers and dispatches commands. The constructor loads each DLL matching the name pattern in
 * the application base directory. It then scans every assembly in the AppDomain for classes
 * implementing ICommandPlugin, creates one instance of each with its parameterless constructor,
 * and keys it by its lowercased CommandKey. Execute matches the first argument against those keys
 * without regard to case. It runs the matching plugin with the full argument array; for an unknown
 * key it prints usage and returns -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Pridavex.VSA2.Commons.Collections;

namespace Pridavex.NetworkDiscovery.CommandLineUtility
{
    public class PluginManager
    {
        /// <summary>
        /// Keys are stored lowercased and lookups lowercase their input, so "ForceSync" and
        /// "forcesync" reach the same plugin.
        /// </summary>
        private readonly IDictionary<string, ICommandPlugin> plugins;

        public PluginManager()
        {
            plugins = new Dictionary<string, ICommandPlugin>();
            RegisterPlugins();
        }

        /// <summary>
        /// Searches the basedir for any "Pridavex.*.dll" and then registers any plugins
        /// it finds in them.
        /// </summary>
        private void RegisterPlugins()
        {
            IEnumerable<Type> implementingPlugins = GetTypesImplementingPluginInterface();
            implementingPlugins.Each(RegisterPlugin);
            Console.WriteLine();
        }


        private void RegisterPlugin(Type type)
        {
            ICommandPlugin plugin = CreatePluginInstance(type);
            // Dictionary.Add throws ArgumentException when two plugins share a key ignoring case,
            // which makes the constructor fail.
            plugins.Add(plugin.CommandKey.ToLower(), plugin);
        }

        private ICommandPlugin CreatePluginInstance(Type type)
        {
            // Activator.CreateInstance requires a public parameterless constructor; an abstract
            // class makes it throw rather than return null.
            var plugin = Activator.CreateInstance(type) as ICommandPlugin;
            if (plugin == null) throw new InvalidOperationException("Fatal Error: Unable to instantiate plugin.");
            return plugin;
        }

        private static IEnumerable<Type> GetTypesImplementingPluginInterface()
        {
            return (from s in GetPridavexAssemblies()
                    from p in GetLoadableTypes(s) 
                    where IsCommandLinePlugin(p)
                    select p);
        }
        
        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            // When some types fail to load, the exception still carries the types that did load.
            // Null entries mark the failures and are filtered out, so one bad type does not hide
            // the others.
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        private static bool IsCommandLinePlugin(Type p)
        {
            var pluginInterface = typeof (ICommandPlugin);
            // IsClass excludes the interface itself, which IsAssignableFrom would otherwise
            // accept.
            return pluginInterface.IsAssignableFrom(p) && p.IsClass;
        }

        private static Assembly[] GetPridavexAssemblies()
        {
            //This causes autoloading.
            string basedir = AppDomain.CurrentDomain.BaseDirectory;
            // Loading each file is what makes its types visible to GetAssemblies; the returned
            // Assembly objects are discarded.
            Directory.GetFiles(
                Path.GetFullPath(basedir),
                "Pridavex.*.dll")
                .Each(a => Assembly.LoadFile(a));
            // GetAssemblies returns every assembly already in the domain, not just the files
            // loaded above, so plugins in already-loaded assemblies are found too.
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            return assemblies;
        }

        /// <summary>
        /// Returns the plugin's own exit code, or -1 after printing usage when no plugin has that
        /// key.
        /// </summary>
        public int Execute(string pluginKey, string[] args)
        {
            if ( !PluginRegistered(pluginKey) )
            {
                PrintUsage();
                return -1;
            }
            return GetPlugin(pluginKey).Execute(args);
        }

        private ICommandPlugin GetPlugin(string pluginKey)
        {
            return plugins[pluginKey.ToLower()];
        }

        private bool PluginRegistered(string pluginKey)
        {
            return plugins.ContainsKey(pluginKey.ToLower());
        }

        public void PrintUsage()
        {
            Console.WriteLine("How to use KndUtil:");
            // Prints each plugin's usage text separated by blank lines, then lists the keys in
            // their original case.
            plugins.Values.Each(p =>
                                    {
                                        Console.WriteLine();
                                        p.PrintUsage();
                                    });
            Console.WriteLine();
            Console.WriteLine("Registered Plugins:");
            plugins.Values.Each(p=>Console.WriteLine(p.CommandKey));
        }
    }

}
