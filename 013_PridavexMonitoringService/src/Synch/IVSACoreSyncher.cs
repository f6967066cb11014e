/*
 * Contract for synchronising with VSA core across partitions.
 */
using Castle.Components.Scheduler;
using Pridavex.VSA2.Commons.Entity;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model;
using NHibernate.Linq;

namespace Pridavex.Monitoring.Service.Synch
{
    using System;

    using Pridavex.VSA2.Model.Services;

    public interface IVSACoreSyncher
    {
        void SynchAcrossPartitions();
        /// <summary>
        /// The scheduler-job entry point is marked obsolete; callers should use
        /// SynchAcrossPartitions, which needs no JobExecutionContext.
        /// </summary>
        [Obsolete("Use SynchAcrossPartitions()")]
        void Execute(JobExecutionContext context);
    }
}
