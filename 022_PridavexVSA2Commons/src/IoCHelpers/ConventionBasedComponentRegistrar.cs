using System;
using System.Linq;
using System.Reflection;
using Castle.MicroKernel.Registration;

namespace Pridavex.VSA2.Commons.IoCHelpers
{
    /// <summary>
    /// Registers the services of the given assemblies by convention: every concrete class that
    /// is an <see cref="IService"/> or a <see cref="ServiceBase"/>, as a transient for its own
    /// interfaces, unless the container already has a component for it.
    /// </summary>
    public class ConventionBasedComponentRegistrar
    {
        public IRegistration[] ComponentsFrom(Assembly[] assemblies)
        {
            return assemblies
                .Select(assembly => (IRegistration)Classes.FromAssembly(assembly)
                    .Where(IsService)
                    .WithService.Select((type, baseTypes) => ServicesOf(type))
                    .Configure(x => x.LifestyleTransient().OnlyNewServices()))
                .ToArray();
        }

        private static bool IsService(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition
                && (typeof(IService).IsAssignableFrom(type) || typeof(ServiceBase).IsAssignableFrom(type));
        }

        private static Type[] ServicesOf(Type type)
        {
            var services = type.GetInterfaces().Where(x => x != typeof(IService) && !x.IsGenericTypeDefinition).ToArray();
            return services.Length == 0 ? new[] { type } : services;
        }
    }
}
