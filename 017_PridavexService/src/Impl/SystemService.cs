using System.Collections.Generic;
using System.Reflection;
using Pridavex.Commons.Utility.ConnectionString;
using Pridavex.DataAccess;
using Pridavex.Service.Attributes;
using Pridavex.Service.Scripting;

namespace Pridavex.Service.Impl
{
	/// <summary>
	/// Ad-hoc queries, the script repository and script callbacks for the whole system.
	/// </summary>
	public class SystemService : BaseNHibernateService, ISystemService
	{
		[NoTransaction]
		public virtual object GetAdhocHqlResults(string hql)
		{
			return Persister.CreateQuery(hql).List();
		}

		[Transaction]
		public virtual void ProcessScriptCallback(string agentName, int scriptId, string summary)
		{
			ScriptManager.Instance.ProcessScriptCallback(agentName, scriptId, summary);
		}

		[Transaction]
		public virtual void InitiateScriptRepository(IList<Assembly> assemblies)
		{
			ScriptManager.Instance.Initiate(assemblies);
		}

		[Transaction]
		public virtual void InitiateScriptRepository(Assembly assembly)
		{
			InitiateScriptRepository(new List<Assembly> { assembly });
		}

		[Transaction]
		public virtual void InitiateScriptRepository(string name)
		{
			InitiateScriptRepository(Assembly.Load(name));
		}

		[NoTransaction]
		public virtual void SetConnectionBuilder(IConnectionInfoBuilder builder)
		{
			KDatabase.Instance.ConnectionInfoBuilder = builder;
		}
	}
}
