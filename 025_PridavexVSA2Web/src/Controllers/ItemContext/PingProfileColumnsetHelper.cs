using System.Collections.Generic;
using Pridavex.VSA2.Commons.Views;
using Pridavex.VSA2.Model.Context;
using Pridavex.VSA2.Model.Profiles;

namespace Pridavex.VSA2.Web.Controllers.ItemContext
{
    public class PingProfileColumnsetHelper : ColumnsetHelper<NMapPingProfile>
    {
        public PingProfileColumnsetHelper()
            : base(
                new List<ColumnsetProperty<NMapPingProfile>>
                {
                    ColumnsetPropertyBuilder<NMapPingProfile>.Property("Id").MapTo(x => x.Id).InternalOnly(),
                    ColumnsetPropertyBuilder<NMapPingProfile>.Property("Name").HeaderIs("@~Name~@").MapTo(x => x.Name),
                    ColumnsetPropertyBuilder<NMapPingProfile>.Property("Description").HeaderIs("@~Description~@").MapTo(x => x.Description),
                    ColumnsetPropertyBuilder<NMapPingProfile>.Property("IntervalAmount").HeaderIs("@~Interval~@").MapTo(x => x.IntervalAmount),
                    ColumnsetPropertyBuilder<NMapPingProfile>.Property("IntervalUnit").MapTo(x => x.IntervalUnit).InternalOnly(),
                },
                new List<ColumnsetDefinition>
                {
                    new ColumnsetDefinition { Name = "Summary", PropertyNames = { "Id", "Name", "Description", "IntervalAmount", "IntervalUnit" } }
                })
        {
        }
    }
}
