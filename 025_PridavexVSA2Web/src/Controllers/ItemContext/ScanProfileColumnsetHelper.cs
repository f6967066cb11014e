using System.Collections.Generic;
using Pridavex.VSA2.Commons.Views;
using Pridavex.VSA2.Model.Context;
using Pridavex.VSA2.Model.Profiles;

namespace Pridavex.VSA2.Web.Controllers.ItemContext
{
    public class ScanProfileColumnsetHelper : ColumnsetHelper<NMapScanProfile>
    {
        public ScanProfileColumnsetHelper()
            : base(
                new List<ColumnsetProperty<NMapScanProfile>>
                {
                    ColumnsetPropertyBuilder<NMapScanProfile>.Property("Id").MapTo(x => x.Id).InternalOnly(),
                    ColumnsetPropertyBuilder<NMapScanProfile>.Property("Name").HeaderIs("@~Name~@").MapTo(x => x.Name),
                    ColumnsetPropertyBuilder<NMapScanProfile>.Property("Description").HeaderIs("@~Description~@").MapTo(x => x.Description),
                    ColumnsetPropertyBuilder<NMapScanProfile>.Property("IntervalAmount").HeaderIs("@~Interval~@").MapTo(x => x.IntervalAmount),
                    ColumnsetPropertyBuilder<NMapScanProfile>.Property("IntervalUnit").MapTo(x => x.IntervalUnit).InternalOnly(),
                    ColumnsetPropertyBuilder<NMapScanProfile>.Property("EnableOSScan").HeaderIs("@~OS Scan~@").MapTo(x => x.EnableOSScan),
                    ColumnsetPropertyBuilder<NMapScanProfile>.Property("EnablePortScan").HeaderIs("@~Port Scan~@").MapTo(x => x.EnablePortScan),
                    ColumnsetPropertyBuilder<NMapScanProfile>.Property("EnableSNMPWalk").HeaderIs("@~SNMP Walk~@").MapTo(x => x.EnableSNMPWalk),
                },
                new List<ColumnsetDefinition>
                {
                    new ColumnsetDefinition
                    {
                        Name = "Summary",
                        PropertyNames = { "Id", "Name", "Description", "IntervalAmount", "IntervalUnit", "EnableOSScan", "EnablePortScan", "EnableSNMPWalk" }
                    }
                })
        {
        }
    }
}
