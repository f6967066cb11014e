/*
 * Single job that asks the escalated IAVThreatService to generate threat scripts, passing 10, and
 * always returns an empty result list.
 */
using System.Collections.Generic;
using Pridavex.CoreFacilities;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.Service.Attributes;

namespace Pridavex.Service.TELSAVIA.ScheduledTasks
{
    [ContainsScheduledTasks]
    public class ThreatScripts
    {
        [ScheduledTask(130)]
        public ICollection<string> GenerateThreatScripts()
        {
            IList<string> results = new List<string>();
            ServiceLocator.Instance.GetEscalatedService<IAVThreatService>().GenerateThreatScripts(10);
            return results;
        }
    }
}
