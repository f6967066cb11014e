/*
 * Maps the Device entity to its table with FluentNHibernate, storing the detected OS fields as
 * extra columns in the same row rather than in a table of their own.
 */
using Pridavex.Collector.Monitoring.Model;
using Pridavex.Collector.Monitoring.Model.Messages;
using FluentNHibernate.Mapping;

namespace Pridavex.Collector.Monitoring.Model
{
    public class DeviceMapping : ClassMap<Device>
    {
        public DeviceMapping()
        {
            // With dynamic update, NHibernate's UPDATE statements list only the columns whose
            // values changed, not every mapped column.
            DynamicUpdate();
            // GuidComb makes the Guid id on the client before insert, with its ordering tied to
            // creation time, so new rows don't scatter across the primary key index.
            Id(x => x.Id).GeneratedBy.GuidComb();
            Map(x => x.MacAddress);
            Map(x => x.Name);
            Map(x => x.Status);
            Map(x => x.NicVendor);
            Map(x => x.IpAddress);

            Map(x => x.InitialOSScanTime);

            Map(x => x.SubnetMask);
            Map(x => x.LastSeen);
            Map(x => x.ClassificationName);
            Map(x => x.SnmpEnabled);
            Map(x => x.LastSnmpWalk);
            Map(x => x.SnmpCommunity);
            Map(x => x.Ignore);

            // As a component, DetectedOS has no id or table of its own, and its five properties
            // become columns of the device row.
            Component<DetectedOS>(
                x => x.OS,
                m =>
                {
                    m.Map(x => x.OSName);
                    m.Map(x => x.Confidence);
                    m.Map(x => x.Family);
                    m.Map(x => x.Generation);
                    m.Map(x => x.Vendor);
                });


        }
    }
}
