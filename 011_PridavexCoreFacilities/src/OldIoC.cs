/*
 * Keeps process-wide static tables that map a requested type to a concrete type, plus optional
 * factory delegates, and builds instances on demand. Registration fills the tables by hand or by
 * scanning an assembly; Resolve then consults them. When the generic Resolve finds nothing, it
 * falls back to the repository factory for IRepository-shaped generic types, so that factory must
 * be set before such types are resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pridavex.CoreFacilities.Repository;
using Castle.DynamicProxy;
using System.Collections;

namespace Pridavex.CoreFacilities
{
    public static class OldIoC
    {
        /// <summary>
        /// Requested type to concrete type; registering the same requested type again overwrites
        /// the earlier entry.
        /// </summary>
        private static IDictionary<Type, Type> typeLookup = new Dictionary<Type, Type>();
        /// <summary>
        /// Consulted only for types already in typeLookup. Registering without an initializor
        /// leaves any earlier initializor for that type in place.
        /// </summary>
        private static IDictionary<Type, TypeInitializor> initializorLookup = new Dictionary<Type, TypeInitializor>();
        private static IRepositoryFactory repoFactory;
        private static ProxyGenerator proxyGenerator = new ProxyGenerator();

        public static IRepositoryFactory RepositoryFactory
        {
            get
            {
                return repoFactory;
            }
            set
            {
                repoFactory = value;
            }
        }

        public static ProxyGenerator ProxyGenerator
        {
            get { return proxyGenerator; }
        }

        public static bool IsInitialized
        {
            get { return true; }
        }

        public static T Resolve<T>() where T : class
        {
            Type t = typeof(T);

            T value = (T) Resolve(t);

            // a null return suggests a not yet registered class, which suggests a repository merely created,
            // and not delclared in the config.  this is a convention over configuration scenario.
            // so it will tolerate patterns like Repository<IRepository<event, id>>
            if (value == null)
            {
                // Generic type names carry the arity suffix, so IRepository<Event, int> matches
                // here and becomes Create(typeof(Event), typeof(int)).
                if (t.Name.Contains("IRepository`2"))
                {
                    Type[] genericParams = t.GetGenericArguments();
                    value = (T)RepositoryFactory.Create(genericParams[0], genericParams[1]);
                }
                if (t.Name.Contains("IRepository`1"))     // one for one type recognized if the unregistered
                {
                    Type genericParams = t.GetGenericArguments()[0];
                    value = (T)RepositoryFactory.Create(genericParams);
                }
            }
            return value;
        }

        public static object Resolve(Type t)
        {
            // Unregistered types yield null rather than an exception, which is what lets the
            // generic Resolve try its repository fallback.
            if (typeLookup.ContainsKey(t))
            {
                // use an initializor if provided
                if (initializorLookup.ContainsKey(t))
                {
                    // The initializor receives both the requested and the mapped type and builds
                    // the instance itself.
                    return initializorLookup[t](t, typeLookup[t]);
                }
                else
                //return instance of type
                    return Activator.CreateInstance(typeLookup[t]);
            }
            else
            {
                return null;
            }
        }

        public static void Register<T, U>()
        {
            Register(typeof(T), typeof(U));
        }

        public static void Register(Type t, Type u)
        {
            typeLookup[t] = u;
        }

        public static void Register(Type t, Type u, TypeInitializor initialize)
        {
            typeLookup[t] = u;
            initializorLookup[t] = initialize;
        }

        /// <summary>
        /// Maps the type to itself, so the initializor gets the same type for both arguments.
        /// </summary>
        public static void Register(Type t, TypeInitializor initalize)
        {
            Register(t, t, initalize);
        }

        public static void RegisterRepositoryAssembly( Assembly asm)
        {
            foreach (Type repotype in asm.GetTypes())
            {
                // Matching is by name only: a class ending in "Repository" has every interface
                // whose name contains "Repository" mapped to it.
                if (repotype.Name.EndsWith("Repository"))
                {
                    Type[] repointerfaces = repotype.GetInterfaces();
                    foreach (Type repoiface in repointerfaces)
                    {
                        if (repoiface.Name.Contains("Repository"))
                        {
                            Register(repoiface, repotype);
                        }
                    }
                }
            }

        }

    }

    public delegate void NoArgFunc();

    /// <summary>
    /// Called with the requested type and its registered concrete type; must return the instance.
    /// </summary>
    public delegate object TypeInitializor(Type interfaceType, Type concreteType);
}
