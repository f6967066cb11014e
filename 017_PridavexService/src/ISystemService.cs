using System;
using System.Collections.Generic;
using System.Reflection;
using Pridavex.DataAccess;
using Pridavex.Commons.Utility.ConnectionString;

namespace Pridavex.Service {
    /// <summary>
    /// Runs ad-hoc queries and routes script results from managed machines to registered callback
    /// handlers.
    /// </summary>
    public interface ISystemService {

		/// <summary>
		/// Runs the given HQL text as supplied and returns its results.
		/// </summary>
		object GetAdhocHqlResults(string hql);

        /// <summary>
        /// Routes a script result from the named agent to handlers matching the script ID.
        /// </summary>
        void ProcessScriptCallback(string agentName, Int32 scriptId, string summary);

        /// <summary>
        /// Provides the System Service with a set of script repository types (classes which implement 
        /// IScriptCallbackHandler).
        /// </summary>
        /// <param name="assemblies">List of assemblies.</param>
        void InitiateScriptRepository(IList<Assembly> assemblies);

        /// <summary>
        /// Single-assembly form of the list overload.
        /// </summary>
        void InitiateScriptRepository(Assembly assembly);

        /// <summary>
        /// Form of the overload that takes an assembly name.
        /// </summary>
        void InitiateScriptRepository(string name);
		
		void SetConnectionBuilder(IConnectionInfoBuilder builder);

    }
}
