/*
 * Defines the bus operations the transports implement: start and stop, publish, subscribe, routed
 * or batched send, and reply.
 */
namespace Pridavex.SimpleServiceBus
{
	public interface ISimpleServiceBus
	{
		void Start();
		void Stop();
		
		void Publish<T>(T message) where T:class;
		void Subscribe(string inbox);
		void Subscribe(string key, string queue);
		void Send<T>(string routingKey, T message) where T:class;
		void Reply<T>(T message) where T:class;
		void BatchSend<T>(string routingKey, params T[] messages) where T:class;
	}
}
