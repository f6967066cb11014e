// Stand-in for Castle MonoRail 2.x: a controller type's actions, by name (any case); each value is the list of
// that name's public action methods (overloads).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;

namespace Castle.MonoRail.Framework
{
    public class ControllerDescriptor
    {
        private static readonly ConcurrentDictionary<Type, ControllerDescriptor> cache = new ConcurrentDictionary<Type, ControllerDescriptor>();

        private ControllerDescriptor(Type controllerType)
        {
            ControllerType = controllerType;
            Actions = new Hashtable(StringComparer.OrdinalIgnoreCase);
            foreach (var method in controllerType.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                var declaring = method.DeclaringType;
                if (method.IsSpecialName || method.IsGenericMethodDefinition || declaring == typeof(object)
                    || declaring == typeof(Controller) || declaring == typeof(SmartDispatcherController))
                    continue;
                var overloads = (ArrayList)Actions[method.Name];
                if (overloads == null)
                    Actions[method.Name] = overloads = new ArrayList();
                overloads.Add(method);
            }
        }

        public Type ControllerType { get; private set; }

        public IDictionary Actions { get; private set; }

        public static ControllerDescriptor For(Type controllerType)
        {
            return cache.GetOrAdd(controllerType, t => new ControllerDescriptor(t));
        }
    }
}
