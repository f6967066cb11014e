using Rhino.ServiceBus;

namespace Pridavex.SimpleServiceBus
{
	/// <summary>
	/// A consumer of messages from the simple service bus; being a ConsumerOf it is found by the Rhino bus registration as well
	/// </summary>
	public interface Consumes<T> : ConsumerOf<T>
	{
	}
}
