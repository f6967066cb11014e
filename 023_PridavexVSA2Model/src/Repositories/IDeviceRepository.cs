/*
 * Looks up networked devices in batches by id, by agent id, or returns all of them.
 */
using System.Collections.Generic;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.Model.Repositories {
    public interface IDeviceRepository {
        ICollection<NetworkedDevice> GetBatch(ICollection<long> ids);
        NetworkedDevice GetByAgentId(decimal id);
        IEnumerable<NetworkedDevice> GetAll();
    }
}
