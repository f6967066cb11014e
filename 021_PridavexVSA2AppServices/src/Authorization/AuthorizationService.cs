/*
 * Checks access by two routes. Target scope is checked by querying, through the current NHibernate
 * session, which requested ids of entity type T come back. Function permission is checked by
 * finding the key in the context's permission keys. The Assert methods throw on failure and return
 * the service, so checks can be chained.
 */
using System.Data.SqlClient;
using System.Linq;
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Model.Targets;
using NHibernate.Linq;

namespace Pridavex.VSA2.AppServices.Authorization
{
	public class AuthorizationService : IAuthorizationService
	{
		private INHSessionContext nhSessionContext;
		private readonly IFullVSAContext vsaContext;

		public AuthorizationService(
			INHSessionContext nhSessionContext,
			IFullVSAContext vsaContext)
		{
			this.nhSessionContext = nhSessionContext;
			this.vsaContext = vsaContext;
		}

		public bool InScope<T>(params long[] targetIds) where T : Target
		{
			BeOnGuard.For<System.ArgumentNullException>(targetIds == null, "Cannot authorize a null list of ids.");

			var targetsQuery = from x in nhSessionContext.Current.Linq<T>()
							   where targetIds.Contains(x.Id)
							   select x.Id;

			var results = targetsQuery.ToList();

			// Any requested id the query does not return counts as out of scope, and an empty
			// array gives true. Except removes duplicates, so [5, 5] with 5 found passes.
			return targetIds.Except(results).Count() == 0;
		}

		public IAuthorizationService AssertInScope<T>(params long[] targetIds) where T : Target
		{
			BeOnGuard.For<System.ArgumentNullException>(targetIds == null, "Cannot authorize a null list of ids.");

			var targetsQuery = from x in nhSessionContext.Current.Linq<T>()
							   where targetIds.Contains(x.Id)
							   select x.Id;

			var results = targetsQuery.ToList();

			// Except is deferred, so it runs again for Count and ToArray; the exception lists each
			// missing id once.
			var noAccess = targetIds.Except(results);

			if (noAccess.Count() > 0)
				throw new ScopeAuthorizationException(noAccess.ToArray());

			return this;
		}

		public IAuthorizationService AssertHasPermission(int key)
		{
			if (!vsaContext.PermissionKeys.Contains(key))
				throw new FunctionAuthorizationException(key);

			return this;
		}
	}
}
