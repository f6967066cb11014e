/*
 * Exceptions thrown when an authorization check fails. The abstract base lets callers catch both
 * kinds: one for a missing function permission and one that lists target ids out of scope.
 */
using System;

namespace Pridavex.VSA2.AppServices.Authorization
{
	public abstract class AuthorizationException : Exception
	{
		protected AuthorizationException(string message) : base(message)
		{
		}
	}

	public class FunctionAuthorizationException : AuthorizationException
	{
		public FunctionAuthorizationException(int funcid) : base("You are not authorized to access this funciton.")
		{
		}
	}

	public class ScopeAuthorizationException : AuthorizationException
	{
		/// <summary>
		/// The ids are joined with commas, so {3, 7} ends the message with "Ids: 3, 7".
		/// </summary>
		public ScopeAuthorizationException(long[] targetIds) : base(string.Format("You are not authorized to access entities with the following Ids: {0}", string.Join(", ", Array.ConvertAll(targetIds, x => x.ToString()))))
		{
		}
	}
}
