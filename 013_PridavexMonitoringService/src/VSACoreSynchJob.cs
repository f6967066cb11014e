using Castle.Components.Scheduler;
using Pridavex.Monitoring.Service.Synch;
using Pridavex.VSA2.Commons.IoCHelpers;

namespace Pridavex.Monitoring.Service
{
    /// <summary>
    /// The scheduled synchronisation with the VSA core database.
    /// </summary>
    public class VSACoreSynchJob : ServiceBase, IJob
    {
        private readonly IVSACoreSyncher syncher;

        public VSACoreSynchJob(IVSACoreSyncher syncher)
        {
            this.syncher = syncher;
        }

        public bool Execute(JobExecutionContext context)
        {
            Logger.Debug("Executing VSACoreSynchJob");
            syncher.SynchAcrossPartitions();
            return true;
        }
    }
}
