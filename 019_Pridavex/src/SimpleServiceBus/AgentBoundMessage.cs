/*
 * Pairs a message of any type with the decimal id of an agent.
 */
namespace Pridavex.SimpleServiceBus 
{
	public class AgentBoundMessage<T> 
	{
		public decimal AgentId
		{
			get;
			set;
		}
		
		public T Message
		{
			get;
			set;
		}
	}
}
