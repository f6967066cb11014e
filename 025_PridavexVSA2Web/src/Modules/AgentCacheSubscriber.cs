/*
 * Takes each FullAgentRosterUpdate delivered through the service bus and passes its
 * ConnectedAgents list to the agent status cache with a single WriteAllConnectivity call.
 */
using Pridavex.VSA2.Model.Messages;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Model.Services;

namespace Pridavex.VSA2.Web.Modules
{
  public class AgentCacheSubscriber : Consumes<FullAgentRosterUpdate>
  {
    IAgentStatusCache cache;

    public AgentCacheSubscriber( IAgentStatusCache cache )
    {
      this.cache = cache;
    }

    public void Consume( FullAgentRosterUpdate message )
    {      
      cache.WriteAllConnectivity( message.ConnectedAgents );      
    }
  }
}
