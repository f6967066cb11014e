// Stand-in for Castle.Components.Scheduler: fires at a start time, then every period until the end time.
using System;

namespace Castle.Components.Scheduler
{
    public class PeriodicTrigger : Trigger
    {
        public PeriodicTrigger(DateTime startTimeUtc, DateTime? endTimeUtc, TimeSpan? period)
        {
            StartTimeUtc = startTimeUtc;
            EndTimeUtc = endTimeUtc;
            Period = period;
        }

        public DateTime StartTimeUtc { get; private set; }
        public DateTime? EndTimeUtc { get; private set; }
        public TimeSpan? Period { get; private set; }

        public override DateTime? GetNextFireTimeUtc(DateTime? lastFireUtc)
        {
            DateTime next;
            if (!lastFireUtc.HasValue)
                next = StartTimeUtc;
            else if (Period.HasValue && Period.Value > TimeSpan.Zero)
                next = lastFireUtc.Value + Period.Value;
            else
                return null;

            if (EndTimeUtc.HasValue && next > EndTimeUtc.Value)
                return null;
            return next;
        }
    }
}
