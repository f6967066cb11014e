using Pridavex.VSA2.Commons.Nav;
using Rhino.ServiceBus.Hosting;


namespace Pridavex.VSA2.Web.Modules
{
    public class SecurityMonitoringNav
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
