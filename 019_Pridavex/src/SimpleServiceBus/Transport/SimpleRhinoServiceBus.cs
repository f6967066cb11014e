using System;
using Rhino.ServiceBus;

namespace Pridavex.SimpleServiceBus.Transport
{
	/// <summary>
	/// TWo way ServiceBus, has no "master" or "agent" logic so it will just forward whatever you tell it to
	/// </summary>
	public class SimpleRhinoServiceBus : ISimpleServiceBus, IDisposable
	{
		private readonly IStartableServiceBus bus;

		public SimpleRhinoServiceBus(IStartableServiceBus bus)
		{
			this.bus = bus;
		}
		
		#region IDisposable implementation
		public void Dispose()
		{
		}
		#endregion
		#region ISimpleServiceBus implementation


		public void Start()
		{
			bus.Start();
		}

		public void Stop()
		{
		}

		public void Publish<T>(T message) where T : class
		{
			Send("", message);
		}
		
		public void Subscribe(string inbox)
		{
		}
		
		public void Subscribe(string key, string queue)
		{
		}

		// this simple adapter is going to switch whether this is a route or not
		public void Send<T>(string routingKey, T message) where T : class
		{
			if (routingKey.StartsWith("agents."))
			{
				var rtm = new RouteToAgent
				{
					AgentId = decimal.Parse(routingKey.Substring("agents.".Length)),
					Messages = new T[]{message}
				};
				Send("vsa", rtm);
			}
			else
			{
				bus.Send(message);
			}
		}
		
		public void BatchSend<T>(string routingKey, params T[] messages) where T : class
		{
			if (routingKey.StartsWith("agents."))
			{
				var rtm = new RouteToAgent
				{
					AgentId = decimal.Parse(routingKey.Substring("agents.".Length)),
					Messages = messages
				};
				Send("vsa", rtm);
			}
			else
			{
				bus.Send(messages);
			}
		}
		
		public void Reply<T>(T message) where T : class
		{
			throw new NotSupportedException();
		}
		#endregion
		
	}
}
