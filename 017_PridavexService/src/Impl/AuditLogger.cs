using System;
using Pridavex.Model;
using NHibernate;
using Rhino.Commons;

namespace Pridavex.Service.Impl
{
	/// <summary>
	/// Writes audit entries in the name of one user: plain entries to the audit log, entries about a
	/// machine to its configuration audit log.
	/// </summary>
	public class AuditLogger : IAuditLogger
	{
		private readonly ISession session;
		private readonly string userName;

		public AuditLogger(ISession session, string userName)
		{
			this.session = session;
			this.userName = userName;
		}

		public void Log(string message)
		{
			Session.Save(new AuditLogEntry(userName, DateTime.Now, message));
		}

		public void Log(bool includeAdmin, string agentFullName, string message)
		{
			if (includeAdmin)
			{
				message = string.Format("{0}: {1}", userName, message);
			}
			Session.Save(new ConfigAuditLogEntry(agentFullName, DateTime.Now, message));
		}

		// the session of the unit of work in progress, so the entry is written with the work it audits;
		// else the service's session
		private ISession Session
		{
			get { return UnitOfWork.IsStarted ? UnitOfWork.CurrentSession : session; }
		}
	}
}
