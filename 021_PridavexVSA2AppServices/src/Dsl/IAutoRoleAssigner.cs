/*
 * Contract for assigning roles to a networked device.
 */
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.AppServices.Dsl
{
    public interface IAutoRoleAssigner
    {
        void AssignRoles(NetworkedDevice device);

    }
}
