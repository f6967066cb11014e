/*
 * Rebuilds every system script at startup. It gathers scripts from all injected ISystemScript
 * builders and rejects the whole batch if any ID falls outside 1 to
 * ProcedureIdGenerator.FirstRuntimeId minus one, or if two scripts share an ID. It then attaches
 * the callback URL to each script and saves it through one NHibernate session. Start is the entry
 * point and only logs before delegating to OverwriteAllSystemScripts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core.Logging;
using Castle.Windsor;
using Pridavex.VSA2.ScriptBuilding;
using Pridavex.VSA2.ScriptBuilding.Fluent;
using NHibernate;
using Pridavex.VSA2.AppServices.Procedures;

namespace Pridavex.VSA2.AppServices.ScriptManagement
{

    public class SystemScriptMaintainer
    {
        private readonly BuildRoot buildRoot;
        private readonly IEnumerable<ISystemScript> scriptBuilders;
        private readonly string callbackUrl;
        private readonly ISessionFactory nhSessionFactory;
        private ILogger logger = NullLogger.Instance;

        public SystemScriptMaintainer(BuildRoot buildRoot, ISystemScript[] scriptBuilders, string callbackUrl, ISessionFactory nhSessionFactory)
        {
            this.buildRoot = buildRoot;
            this.scriptBuilders = scriptBuilders;
            this.callbackUrl = callbackUrl;
            this.nhSessionFactory = nhSessionFactory;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public void Start()
        {
            logger.InfoFormat("Regenerating System Scripts...");
            OverwriteAllSystemScripts();
        }

       
        public virtual void OverwriteAllSystemScripts()
        {

            using (ISession nhSession = nhSessionFactory.OpenSession())
            {

                var context = new ScriptBuildContext();
                // The query is deferred, so the bounds check, the duplicate check, the save loop
                // and the final count each enumerate it afresh and call GetScripts again with the
                // same context.
                var scriptBuilds = scriptBuilders.SelectMany(x => x.GetScripts(context));

                // Valid IDs run from 1 up to FirstRuntimeId minus one; an ID of 0, a negative ID
                // or FirstRuntimeId itself fails here, and only the first offender is named.
                var invalidScripts = scriptBuilds.Where(x => x.Id <= 0 || x.Id >= ProcedureIdGenerator.FirstRuntimeId);
                if (invalidScripts.Count() > 0)
                {
                    var invalidScript = invalidScripts.First();
                    throw new ApplicationException(string.Format("Script '{0}' has an out of bounds ID of '{1}'", invalidScript.Name, invalidScript.Id));
                }

                var duplicateIds = scriptBuilds.GroupBy(x => x.Id).Where(x => x.Count() > 1);
                if (duplicateIds.Count() > 0)
                {
                    // A group only gets here with two or more members, so indexes 0 and 1 exist;
                    // with three scripts sharing ID 5, only the first two are named.
                    var duplicateScripts = (duplicateIds.First()).ToArray();
                    throw new ApplicationException(string.Format("Script '{0}' and Script '{1}' both have the same Id of {2}",
                        duplicateScripts[0].Name, duplicateScripts[1].Name, duplicateScripts[0].Id));
                }

                // Reverse it so that if there is an error, it's always at the end of the script, to assist debugging:
                foreach (var script in scriptBuilds.Reverse())
                {
                    script.RegisterCallbackPage(Callback.AfterExecuteStop, callbackUrl);
                    // Each script commits in its own transaction, so if a later save throws, the
                    // scripts already committed stay in the database.
                    using (var tran = nhSession.BeginTransaction())
                    {
                        nhSession.SaveOrUpdate(script);
                        tran.Commit();
                    }
                }

                logger.InfoFormat("{0} system scripts processed", scriptBuilds.Count());

            }

        }

        private void ScriptQuery(ISession nhSession, int scriptId, string sql)
        {
            using (var tran = nhSession.BeginTransaction())
            {
                nhSession.CreateSQLQuery(sql)
                    .SetParameter("id", scriptId)
                    .ExecuteUpdate();
                tran.Commit();
            }
        }
    }
}
