using Pridavex.Model.Session;

namespace Pridavex.Service {
	/// <summary>
	/// All external services must implement this interface.
	/// For nHib compatible services, the service should implement INHibernateService
	/// </summary>
	public interface IService
	{
		/// <summary>
		/// Gets/Sets the effective user under whose context a service runs.
		/// </summary>
		User User { get; set; }
		/// <summary>
		/// Logger for audit entries; implementations may include the effective user.
		/// </summary>
		IAuditLogger AuditLogger { get; set; }
	}
}
