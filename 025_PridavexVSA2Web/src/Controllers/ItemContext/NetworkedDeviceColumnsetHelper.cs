using System.Collections.Generic;
using System.Linq;
using Pridavex.VSA2.Commons.Views;
using Pridavex.VSA2.Model.Context;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.Web.Controllers.ItemContext
{
    /// <summary>
    /// The columnsets of the monitored nodes' grid (item context "pridavex.monitoring.nodes").
    /// </summary>
    public class NetworkedDeviceColumnsetHelper : ColumnsetHelper<NetworkedDevice>, IColumnsetSupplier
    {
        public NetworkedDeviceColumnsetHelper()
            : base(
                new List<ColumnsetProperty<NetworkedDevice>>
                {
                    ColumnsetPropertyBuilder<NetworkedDevice>.Property("Id").MapTo(x => x.Id).InternalOnly(),
                    ColumnsetPropertyBuilder<NetworkedDevice>.Property("Name").HeaderIs("@~Name~@").MapTo(x => x.Name),
                    ColumnsetPropertyBuilder<NetworkedDevice>.Property("Ip").HeaderIs("@~IP Address~@").MapTo(x => x.Ip),
                    ColumnsetPropertyBuilder<NetworkedDevice>.Property("MacAddress").HeaderIs("@~MAC Address~@").MapTo(x => x.MacAddress),
                    ColumnsetPropertyBuilder<NetworkedDevice>.Property("OsType").HeaderIs("@~OS~@").MapTo(x => x.OsType),
                },
                new List<ColumnsetDefinition>
                {
                    new ColumnsetDefinition { Name = "Summary", PropertyNames = { "Id", "Name", "Ip", "MacAddress", "OsType" } }
                })
        {
        }

        public string ItemContext
        {
            get { return "pridavex.monitoring.nodes"; }
        }

        public ICollection<ColumnsetDTO> GetViewsForItemContext()
        {
            return Columnsets
                .Select(x => new ColumnsetDTO
                {
                    Name = x.Name,
                    Properties = x.PropertyNames.Select(GetProperty)
                        .Select(p => new ColumnsetPropertyDTO { Name = p.Name, Header = p.Header, Category = p.Category, Length = p.Length, Description = p.Description, Type = p.Type })
                        .ToArray()
                })
                .ToList();
        }
    }
}
