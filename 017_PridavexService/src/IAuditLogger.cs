using Pridavex.Model.Session;

namespace Pridavex.Service
{
	/// <summary>
	/// Interface implemented by classes which log information about batch jobs
	/// </summary>
	public interface IAuditLogger
	{
		/// <summary>
		/// Log.
		/// </summary>
		/// <param name="message">Message.</param>
		void Log(string message);

		/// <summary>
		/// Log to the audit trail using a connection to the specified machine.
		/// </summary>
		/// <param name="includeAdmin">If true, log the admin user's name along with the message.</param>
		/// <param name="agentFullName">Machine group.</param>
		/// <param name="message">Message.</param>
		void Log(bool includeAdmin, string agentFullName, string message);
	}
}
