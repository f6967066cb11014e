/*
 * FluentNHibernate mapping for NetworkTarget with a NHibernate comb GUID identifier and a Target
 * column.
 */
using FluentNHibernate.Mapping;

namespace Pridavex.Collector.Monitoring.Model
{
    public class NetworkTargetMapping:ClassMap<NetworkTarget>
    {
        public NetworkTargetMapping()
        {
            this.Id(x=>x.Id).GeneratedBy.GuidComb();
            this.Map(x => x.Target);
        }
    }
}
