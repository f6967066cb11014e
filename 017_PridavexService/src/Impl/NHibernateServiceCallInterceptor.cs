using System;
using System.Reflection;
using Castle.DynamicProxy;
using Pridavex.Model.Session;
using Pridavex.Service.Attributes;
using Rhino.Commons;

namespace Pridavex.Service.Impl
{
	/// <summary>
	/// Wraps every call of a service handed out by the ServiceLocator: the call runs for the
	/// service's user (the current user when none was set); a service-backed method
	/// ("Interface/Method") runs only for a known user, in the current unit of work (one is opened
	/// for the call when none is), in a transaction unless the method carries [NoTransaction].
	/// </summary>
	public class NHibernateServiceCallInterceptor : IInterceptor
	{
		private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(NHibernateServiceCallInterceptor));

		public void Intercept(IInvocation invocation)
		{
			IService service = invocation.InvocationTarget as IService;
			if (service != null && service.User == null)
			{
				service.User = VSAContext.User;
			}

			MethodInfo interfaceMethod = FindServiceBackedMethod(invocation);
			if (interfaceMethod == null)
			{
				invocation.Proceed();
				return;
			}

			string right = interfaceMethod.DeclaringType.Name + "/" + interfaceMethod.Name;
			if (service == null || service.User == null)
			{
				throw new UnauthorizedAccessException(string.Concat("No user may call ", right));
			}
			log.Debug(string.Concat(service.User.Name, " calls ", right));

			if (IsMarked(invocation.MethodInvocationTarget, interfaceMethod, typeof(NoTransactionAttribute)))
			{
				using (UnitOfWork.Start())
				{
					invocation.Proceed();
					// what the call changed of the entities it loaded is stored when it ends
					UnitOfWork.CurrentSession.Flush();
				}
			}
			else
			{
				With.Transaction(delegate { invocation.Proceed(); });
			}
		}

		// the interface method this call implements (IService and INHibernateService left aside)
		private static MethodInfo FindServiceBackedMethod(IInvocation invocation)
		{
			MethodInfo target = invocation.MethodInvocationTarget ?? invocation.Method;
			foreach (Type iface in invocation.TargetType.GetInterfaces())
			{
				if (iface == typeof(IService) || iface == typeof(INHibernateService))
					continue;
				InterfaceMapping map = invocation.TargetType.GetInterfaceMap(iface);
				for (int i = 0; i < map.TargetMethods.Length; i++)
				{
					if (map.TargetMethods[i].MethodHandle == target.MethodHandle)
					{
						return map.InterfaceMethods[i];
					}
				}
			}
			return null;
		}

		private static bool IsMarked(MethodInfo classMethod, MethodInfo interfaceMethod, Type attribute)
		{
			return (classMethod != null && classMethod.IsDefined(attribute, true)) || interfaceMethod.IsDefined(attribute, true);
		}
	}
}
