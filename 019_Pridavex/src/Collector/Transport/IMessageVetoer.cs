/*
 * Lets a component suppress an outgoing message; a true result from ShouldVeto stops
 * InMemoryInboundServiceBus from sending it.
 */
using Rhino.ServiceBus.Impl;

namespace Pridavex.Collector.Transport
{
	public interface IMessageVetoer
	{
		bool ShouldVeto(CurrentMessageInformation messageInfo);
	}
}
