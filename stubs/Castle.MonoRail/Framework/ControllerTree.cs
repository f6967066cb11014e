// Stand-in for Castle MonoRail 2.x: the controller types of the application, named after [ControllerDetails]
// or the class name less "Controller", found in the loaded assemblies that reference this one and added by
// MonoRailFacility as Windsor registers them.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;
using System.Web.Hosting;

namespace Castle.MonoRail.Framework
{
    public class ControllerTree : IControllerTree
    {
        private static readonly ControllerTree instance = new ControllerTree();
        private readonly ConcurrentDictionary<string, Type> controllers = new ConcurrentDictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly ConcurrentDictionary<Assembly, bool> scanned = new ConcurrentDictionary<Assembly, bool>();

        public static ControllerTree Instance { get { return instance; } }

        public Type GetController(string area, string controllerName)
        {
            Type type;
            if (controllers.TryGetValue(Key(area, controllerName), out type))
                return type;
            ScanLoadedAssemblies();
            return controllers.TryGetValue(Key(area, controllerName), out type) ? type : null;
        }

        public void AddController(Type controllerType)
        {
            if (!IsController(controllerType))
                return;
            string area, name;
            NameOf(controllerType, out area, out name);
            controllers[Key(area, name)] = controllerType;
        }

        public void AddAssembly(Assembly assembly)
        {
            if (!scanned.TryAdd(assembly, true))
                return;
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            foreach (var type in types)
                AddController(type);
        }

        public static void NameOf(Type controllerType, out string area, out string name)
        {
            var details = (ControllerDetailsAttribute)Attribute.GetCustomAttribute(controllerType, typeof(ControllerDetailsAttribute), true);
            area = details != null && details.Area != null ? details.Area.Trim('/') : string.Empty;
            name = details != null && !string.IsNullOrEmpty(details.Name) ? details.Name : controllerType.Name;
            if (details == null || string.IsNullOrEmpty(details.Name))
            {
                if (name.EndsWith("Controller", StringComparison.Ordinal) && name.Length > "Controller".Length)
                    name = name.Substring(0, name.Length - "Controller".Length);
            }
            name = name.ToLowerInvariant();
        }

        private void ScanLoadedAssemblies()
        {
            if (HostingEnvironment.IsHosted)
                BuildManager.GetReferencedAssemblies();
            var self = typeof(IController).Assembly.GetName().Name;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || scanned.ContainsKey(assembly))
                    continue;
                if (assembly == typeof(IController).Assembly || assembly.GetReferencedAssemblies().Any(a => a.Name == self))
                    AddAssembly(assembly);
                else
                    scanned.TryAdd(assembly, false);
            }
        }

        private static bool IsController(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && typeof(IController).IsAssignableFrom(type);
        }

        private static string Key(string area, string name)
        {
            return (area ?? string.Empty).Trim('/') + "|" + name;
        }
    }
}
