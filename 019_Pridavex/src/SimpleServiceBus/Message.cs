using System;

namespace Pridavex.SimpleServiceBus
{
                /*
        A general purpose message which will wrap the initial message.
        
        The intention here is for the recipient to know who sent the message,
        and what the ultimate expriation date is.
        
        In addition we'll grab log information here.
        */
	public class Message
        {
                public string RoutingKey { get; set; }
                public object Body { get; set; }
                public TimeSpan Expiration { get; set; }
        }
}
