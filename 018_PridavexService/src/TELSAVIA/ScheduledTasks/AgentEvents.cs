/*
 * High-priority job that hands a batch of agent log events to the escalated IAVLogService, then
 * records on the default AVManager when the batch finished. The batch size is read from that same
 * manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using NHibernate;
using Rhino.Commons;
using Pridavex.CoreFacilities;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;

namespace Pridavex.Service.TELSAVIA.ScheduledTasks
{

    [ContainsScheduledTasks()]
    public class AgentEvents
    {
        [ScheduledTask(90, Priority = TaskPriority.High)]
        public ICollection<string> Process()
        {
            var results = new List<string>();
            results.AddRange(ServiceLocator.Instance.GetEscalatedService<IAVLogService>().ProcessLogs(
                Repository<AVManager>.Get(AVManager.DefaultId).ClientEventBatchSize));
            // The timestamp is written in its own transaction, and only after ProcessLogs returns;
            // if processing throws, the previous completion time stays.
            With.Transaction(delegate
                                 {
                                     var manager = Repository<AVManager>.Get(AVManager.DefaultId);
                                     manager.ProcessBatchLastCompletedAt = DateTime.Now;
                                 });

            return results;
   
        }
    }
}
