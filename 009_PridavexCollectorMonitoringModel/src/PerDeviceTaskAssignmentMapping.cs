/*
 * Maps per-device task assignments to a table with FluentNHibernate, keyed by sequential GuidComb
 * ids and holding attempt and success times.
 */
using FluentNHibernate.Mapping;

namespace Pridavex.Collector.Monitoring.Model
{
    public class PerDeviceTaskAssignmentMapping : ClassMap<PerDeviceTaskAssignment>
    {
        public PerDeviceTaskAssignmentMapping()
        {
            Id(x => x.Id).GeneratedBy.GuidComb();
            References(x => x.Device);
            // The task's foreign key column is named PerDeviceTask_id instead of the default
            // Task_id.
            References(x => x.Task, "PerDeviceTask_id");
            Map(x => x.LastAttempt);
            Map(x => x.LastSuccess);
        }
    }
}
