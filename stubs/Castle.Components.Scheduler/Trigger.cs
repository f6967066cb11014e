// Stand-in for Castle.Components.Scheduler: when a job fires.
using System;

namespace Castle.Components.Scheduler
{
    public abstract class Trigger
    {
        /// <summary>The first fire time after <paramref name="lastFireUtc"/> (null: not fired yet), or null when done.</summary>
        public abstract DateTime? GetNextFireTimeUtc(DateTime? lastFireUtc);
    }
}
