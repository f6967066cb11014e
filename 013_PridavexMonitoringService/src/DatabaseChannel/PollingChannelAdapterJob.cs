/*
 * Scheduler job that runs one republishing pass of the channel adapter on each execution and then
 * returns true.
 */
using Pridavex.VSA2.Commons.IoCHelpers;
using Castle.Components.Scheduler;

namespace Pridavex.Monitoring.Service.DatabaseChannel
{
	public class PollingChannelAdapterJob : ServiceBase, IJob
	{
		private readonly IChannelAdapter channelAdapter;

		public PollingChannelAdapterJob(IChannelAdapter channelAdapter)
		{
			this.channelAdapter = channelAdapter;
		}

		public bool Execute(JobExecutionContext context)
		{
			Logger.Debug("Executing PollingChannelAdapterJob");
			channelAdapter.RepublishAllPendingMessages();
			Logger.Debug("PollingChannelAdapter Execution Completed.");
			return true;
		}
	}
}
