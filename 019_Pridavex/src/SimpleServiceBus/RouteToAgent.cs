/*
 * Carries one or more messages addressed to the agent with the given decimal id.
 */
namespace Pridavex.SimpleServiceBus
{
	public class RouteToAgent
	{
		public decimal AgentId {get;set;}
		public object[] Messages {get;set;}
	}
	
}
