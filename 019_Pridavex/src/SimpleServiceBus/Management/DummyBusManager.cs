using System.Collections.Generic;
using Rhino.ServiceBus.DataStructures;

namespace Pridavex.SimpleServiceBus.Management
{
	/// <summary>
	/// Used for local agents (created by VSA web server) that don't need the full banana  
	/// </summary>
	public class DummyBusManager : IBusManager
	{
		#region IBusManager implementation
		public Set<string> LastConnectionCheck { get; private set; }
		
		public void AddUser(string user, string password)
		{
		}
		
		public ICollection<string> ListConnections()
		{
			return new List<string>();
		}
		
		public ICollection<string> ListQueues()
		{
			return new List<string>();
		}
		#endregion
		
	}
}
