using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.Model.Services
{
    /// <summary>
    /// Copies a VSA agent onto the device standing for it.
    /// </summary>
    public class VSAMerger : IVSAMerger, IService
    {
        private readonly INHSessionContext nhContext;

        public VSAMerger(INHSessionContext nhContext)
        {
            this.nhContext = nhContext;
        }

        public void Merge(ImportAgentDTO dto, NetworkedDevice comp)
        {
            comp.AttachToAgent(dto.Id, nhContext.Current);
            comp.PartitionId = dto.PartitionId;
            comp.Name = dto.Name;
            comp.VSAHostName = dto.Name;
            comp.Ip = dto.IpAddress;
            comp.SubnetMask = dto.SubnetMask;
            comp.MacAddress = Network.AsKndMacAddress(dto.MacAddress);
            comp.VsaMacAddress = Network.AsVsaMacAddress(dto.MacAddress);
            comp.VSAOsType = dto.OsType;
            comp.OsType = dto.OsType;
            comp.EndVSAImport();
        }
    }
}
