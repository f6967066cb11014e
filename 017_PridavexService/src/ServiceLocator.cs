using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridavex.Service
{
	using System.Reflection;

	using Pridavex.CoreFacilities;
	using Pridavex.Model.Session;
	using Pridavex.Service.Impl;

	using NHibernate;

	/// <summary>
	/// Collects services implemented in the current assembly, and along with
	/// proper context, returns the services to clients.
	/// </summary>
	public class ServiceLocator
	{
		private readonly Dictionary<Type, Type> proxyMap = new Dictionary<Type, Type>();
		private readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		private ServiceLocator() { }
		private static ServiceLocator _Instance = null;
		public static ServiceLocator Instance
		{
			get
			{
				if (_Instance == null)
					_Instance = new ServiceLocator();

				return _Instance;
			}
		}

		/// <summary>
		/// Scans all types in the given assembly, registering those classes whose names end with "Service"
		/// and which implement an interface named "I" followed by the class name.
		/// </summary>
		/// <param name="asm">assembly to register services from</param>
		public void RegisterAssembly(Assembly asm)
		{
			foreach (var type in asm.GetTypes())
			{
				// A class named UserService is registered only if it implements IUserService.
				if (type.IsClass && type.Name.EndsWith("Service"))
				{
					var interfaceType = type.GetInterface("I" + type.Name);
					// The TELSAVIA services implement their interfaces under the older KES prefix.
					if (interfaceType == null && type.Name.StartsWith("TELSAVIA"))
						interfaceType = type.GetInterface("IKES" + type.Name.Substring("TELSAVIA".Length));
					if (interfaceType != null)
					{
						AddNHibernateService(interfaceType, type);
					}
				}
			}
		}

		/// <summary>
		/// Manual way for adding service types to the service locator.
		/// </summary>
		/// <param name="interfaceType">IService object type</param>
		/// <param name="concreteClassType">implementation to use for <code>interfaceType</code></param>
		public void AddNHibernateService(Type interfaceType, Type concreteClassType)
		{
			// The indexer overwrites, so a later registration for the same interface replaces the
			// earlier one.
			this.proxyMap[interfaceType] = concreteClassType;
			// Keyed by FullName so GetService(string) can find registered interfaces without
			// calling Type.GetType.
			this.typeCache[interfaceType.FullName] = interfaceType;
		}

		public T GetService<T>() { return (T)this.GetService(typeof(T)); }

		//Used for getting a "backdoor" service from within the NH classes
		//without incurring any security actions on the calls.
		public T GetEscalatedService<T>()
		{
			IService service = GetService(typeof(T));
			// The cast to T requires T to be a registered interface whose implementation is an
			// IService.
			service.User = new SystemUser();
			return (T)service;
		}

		/// <summary>
		/// Gets the service based on it's type.
		/// 
		/// The core functionality of the service locator is to wrap service calls in a 
		/// check for permissions against the current user.
		///
		/// _Every_ service in the system returned the ServiceLocator is proxied with an
		/// interceptor that checks permission on the service backed method based on:
		///     Interface.Type.UnqualifiedName/ServiceBackedMethodName
		/// </summary>
		/// <param name="type">type of the service to retrieve</param>
		/// <returns>Proxied service that checks user rights at call time on a service backed method</returns>
		public IService GetService(Type type)
		{
			if (type == null)
			{
				throw new ArgumentNullException("The requested interface cannot be null--that makes no sense!");
			}

			if (!this.proxyMap.ContainsKey(type))
			{
				throw new KeyNotFoundException(string.Concat("Interface ", type, " was not added to the services list."));
			}

			var concreteType = this.proxyMap[type];
			if (!typeof(IService).IsAssignableFrom(concreteType))
			{
				throw new ArgumentException(
					string.Format(
						"Underlying type {0} does not implement interface IService so cannot be requested through the ServiceLocator.",
						concreteType));
			}

			var concreteService = (INHibernateService)Activator.CreateInstance(concreteType);
			concreteService.AuditLogger = new AuditLogger(concreteService.Persister, Pridavex.Model.Session.VSAContext.User.Name);

			// CreateClassProxy builds a subclass instance, so only virtual members reach the
			// interceptor. The concrete type must be unsealed.
			var proxy =
				(IService)OldIoC.ProxyGenerator.CreateClassProxy(
					concreteType, new NHibernateServiceCallInterceptor());

			if (proxy is INHibernateService)
			{
				// The logger captures the current user's name when the service is fetched, not
				// when it is called.
				proxy.AuditLogger = new AuditLogger((proxy as INHibernateService).Persister, Pridavex.Model.Session.VSAContext.User.Name);
			}

			return proxy;
		}

		public object GetService(string typeName)
		{
			if (!this.typeCache.ContainsKey(typeName))
			{
				// Type.GetType(string) searches only the calling assembly and mscorlib unless the
				// name is assembly-qualified, and it returns null when not found. A cached null
				// makes every later lookup of that name throw ArgumentNullException.
				this.typeCache[typeName] = Type.GetType(typeName);
			}

			return this.GetService(this.typeCache[typeName]);
		}

	}
}
