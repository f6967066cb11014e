/*
 * Marker attribute for classes only; it carries no data.
 */
using System;

namespace Pridavex.Model.CentralSystem.ScheduledTasks
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ContainsScheduledTasksAttribute : Attribute
    {
    }
}
