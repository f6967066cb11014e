/*
 * Handles a navigation request by adding "Security Quick Look" beneath the Home node, and a
 * top-level Security section with a Protection child.
 */
using Pridavex.VSA2.Commons.Nav;
using Pridavex.VSA2.Commons.Message;


namespace Pridavex.VSA2.Web.Modules
{
    public class SecurityMonitoringNav : IMessageHandler<NavRequestMessage>
    {
        public void Handle( NavRequestMessage msg )
        {

            msg.RootNode.FindOrCreate("Home")
                .Add(new NavNode("Security Quick Look"));

            msg.RootNode
                .Add( new NavNode( "Security" )
                          .Add( new NavNode( "Protection" ) ) );

        }

    }
}
