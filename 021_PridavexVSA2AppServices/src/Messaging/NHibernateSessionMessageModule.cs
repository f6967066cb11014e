/*
 * Gives each incoming bus message its own NHibernate session. On arrival, a session is opened from
 * the scoped factory and bound to the writable session context. On completion it is unbound,
 * whether or not processing threw.
 */
using System;
using Castle.Core.Logging;
using Castle.Windsor;
using Pridavex.VSA2.Commons.NHibernate;
using log4net;
using NHibernate;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;

namespace Pridavex.VSA2.AppServices.Messaging
{
	public class NHibernateSessionMessageModule : IMessageModule
	{
		private IWindsorContainer container;
		private readonly IScopedSessionFactory nhFactory;

		public NHibernateSessionMessageModule(IWindsorContainer container, IScopedSessionFactory nhFactory)
		{
			this.container = container;
			this.nhFactory = nhFactory;
		}

		public void Init(ITransport transport)
		{
			transport.MessageArrived += MessageArrived;
			transport.MessageProcessingCompleted += MessageProcessingCompleted;
		}

		/// <summary>
		/// Runs even when arg2 carries an exception, so the binding does not outlive the message.
		/// </summary>
		private void MessageProcessingCompleted(CurrentMessageInformation arg1, Exception arg2)
		{
			var writableNHSessionContext = container.Resolve<IWritableNHSessionContext>();
			writableNHSessionContext.Unbind();
		}

		private bool MessageArrived(CurrentMessageInformation arg)
		{
			var nhSessionContext = container.Resolve<IWritableNHSessionContext>();
			nhSessionContext.Bind(nhFactory.OpenSession());
			// False lets the message continue to its consumers with the session already bound.
			return false;
		}

		public void Stop(ITransport transport)
		{
			transport.MessageArrived -= MessageArrived;
			transport.MessageProcessingCompleted -= MessageProcessingCompleted;
		}
	}
}
