using Pridavex.DataAccess;
using Pridavex.Model;
using Pridavex.Model.Session;
using NHibernate;
using NHibernate.Criterion;

namespace Pridavex.Service.Impl {
	/// <summary>
	/// Keys for the process templates invoked by the executor
	/// </summary>
	public enum ProcessTemplateKey {
		/// <summary>
		/// The explicit value is the key used for this template, so keep it unchanged.
		/// </summary>
		TELSAVIAAlarm = 36
	}
	
}
