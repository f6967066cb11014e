/*
 * Checks whether target IDs of a Target subtype are in scope and asserts permissions; the Assert
 * methods return the service so calls can be chained.
 */
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.AppServices.Authorization
{
    public interface IAuthorizationService
    {
        bool InScope<T>(params long[] targetIds) where T : Target;

        IAuthorizationService AssertInScope<T>(params long[] targetIds) where T : Target;

        IAuthorizationService AssertHasPermission(int key);
    }
}
