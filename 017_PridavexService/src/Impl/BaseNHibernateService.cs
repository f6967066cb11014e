using Pridavex.Model.Session;
using NHibernate;
using Rhino.Commons;

namespace Pridavex.Service.Impl
{
	/// <summary>
	/// Base of the services handed out by the ServiceLocator: the session of the current unit of
	/// work, the audit logger and the user the service acts for.
	/// </summary>
	public class BaseNHibernateService : INHibernateService
	{
		private ISession persister;
		private IAuditLogger auditLogger;
		private User user;

		public BaseNHibernateService()
		{
		}

		/// <summary>
		/// The session set on the service, else the one of the unit of work in progress (null when
		/// none is).
		/// </summary>
		public ISession Persister
		{
			get
			{
				if (persister != null)
					return persister;
				try
				{
					return UnitOfWork.CurrentSession;
				}
				catch (System.InvalidOperationException)
				{
					return null;
				}
			}
			set { persister = value; }
		}

		public IAuditLogger AuditLogger
		{
			get { return auditLogger; }
			set { auditLogger = value; }
		}

		public User User
		{
			get { return user; }
			set { user = value; }
		}
	}
}
