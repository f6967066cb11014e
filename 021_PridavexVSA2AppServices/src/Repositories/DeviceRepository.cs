using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.AppServices.Repositories
{
    public class DeviceRepository : IDeviceRepository
    {
        private readonly INHSessionContext nhContext;

        public DeviceRepository(INHSessionContext nhContext)
        {
            this.nhContext = nhContext;
        }

        public ICollection<NetworkedDevice> GetBatch(ICollection<long> ids)
        {
            return nhContext.Current.Query<NetworkedDevice>().Where(x => ids.Contains(x.Id)).ToList();
        }

        public NetworkedDevice GetByAgentId(decimal id)
        {
            return nhContext.Current.Query<NetworkedDevice>().FirstOrDefault(x => x.Agent.Id == id);
        }

        public IEnumerable<NetworkedDevice> GetAll()
        {
            return nhContext.Current.Query<NetworkedDevice>().ToList();
        }
    }
}
