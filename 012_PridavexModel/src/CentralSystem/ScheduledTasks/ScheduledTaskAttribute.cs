/*
 * Marks a method as a scheduled task and carries its interval and priority, with the priority
 * defaulting to Medium. The integer constructor casts raw seconds to TaskInterval, so any number
 * is accepted; 600 gives ten minutes, which no TaskInterval name describes. ScheduledTask.Execute
 * refuses methods without this attribute.
 */
using System;

namespace Pridavex.Model.CentralSystem.ScheduledTasks
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ScheduledTaskAttribute : Attribute
    {
        private TaskInterval interval;
        private TaskPriority priority = TaskPriority.Medium;

        public ScheduledTaskAttribute(TaskInterval interval)
        {
            this.interval = interval;
        }

        /// <summary>
        /// The interval in seconds, as TaskInterval counts it.
        /// </summary>
        public ScheduledTaskAttribute(int intervalSeconds)
            : this((TaskInterval)intervalSeconds)
        {
        }
        public TaskInterval Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        public TaskPriority Priority
        {
            get { return priority; }
            set { priority = value; }
        }
    }
}
