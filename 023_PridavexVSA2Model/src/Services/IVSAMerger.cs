/*
 * Declares one method that takes an imported agent DTO and merges it into a networked device.
 */
namespace Pridavex.VSA2.Model.Services {

    using Targets;

    public interface IVSAMerger {
        void Merge(ImportAgentDTO dto, NetworkedDevice comp);
    }
}
