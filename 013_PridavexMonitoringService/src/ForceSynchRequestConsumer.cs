/*
 * Handles each ForceSynchRequest from the Rhino service bus by logging and then running the
 * syncher's full cross-partition sync right away; the message's contents are never read.
 */
using Pridavex.Monitoring.Service.Synch;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Model.Messages;
using Rhino.ServiceBus;

namespace Pridavex.Monitoring.Service
{
    public class ForceSynchRequestConsumer : ServiceBase, ConsumerOf<ForceSynchRequest>
    {
        private IVSACoreSyncher syncher;

        public ForceSynchRequestConsumer(IVSACoreSyncher syncher)
        {
            this.syncher = syncher;
        }

        public void Consume(ForceSynchRequest message)
        {
            Logger.Info("Initiating off-schedule (forced) sync.");
            syncher.SynchAcrossPartitions();
        }
    }
}
