/*
 * Describes broker administration: adding users, listing connections and queues, and exposing the
 * set from the last connection check.
 */
using System.Collections.Generic;

using Rhino.ServiceBus.DataStructures;

namespace Pridavex.SimpleServiceBus.Management
{
	public interface IBusManager
	{
		Set<string> LastConnectionCheck {get;}
		
		void AddUser(string user, string password);
		ICollection<string> ListConnections();
		ICollection<string> ListQueues();
	}
}
