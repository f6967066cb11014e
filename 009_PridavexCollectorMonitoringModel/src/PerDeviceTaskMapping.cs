/*
 * Maps per-device tasks, whose ids the application assigns, with their schedule fields and a
 * device-keyed assignment dictionary; NMapTask shares the same table.
 */
using System;
using FluentNHibernate.Mapping;

namespace Pridavex.Collector.Monitoring.Model
{
    public class PerDeviceTaskMapping : ClassMap<PerDeviceTask>
    {
        public PerDeviceTaskMapping()
        {
            Id(x => x.Id).GeneratedBy.Assigned();
            Map(x => x.Name);
            Map(x => x.Description);
            Map(x => x.LastTriggered);
            Map(x => x.MinuteInterval);
            Map(x => x.RetryMinuteInterval);
            // Assignments save and delete with their task, and removing an entry deletes that row.
            HasMany(x => x.Assignments)
                .LazyLoad()
                .BatchSize(30)
                .AsMap<Guid>("device_id")
                .Inverse()
                .Cascade.AllDeleteOrphan();

            // Rows whose Discriminator is "NMapTask" load as NMapTask, which adds CommandLine.
            DiscriminateSubClassesOnColumn("Discriminator").SubClass<NMapTask>(typeof(NMapTask).Name, m =>
            {
                m.Map(x => x.CommandLine);
            });
        }
    }
}
