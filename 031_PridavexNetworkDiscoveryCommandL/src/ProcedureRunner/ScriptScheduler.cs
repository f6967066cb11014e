/*
 * Schedules a script for an agent by inserting one scriptassignment row. The row holds the current
 * local time, a run count of 1, log level 0 and a null priority. The static overload parses the
 * command-line arguments and forwards them to the instance method, which builds the named
 * parameters for the insert.
 */
using System.Data;
using Pridavex.Commons.DataAccess.ADO;
using System;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.ProcedureRunner
{
    class ScriptScheduler
    {
        /// <summary>
        /// Schedules a VSA Script for execution
        /// </summary>
        /// <param name="scriptId">The id of the script to execute</param>
        /// <param name="agentId">The Agent defined to run the script</param>
        public void ScheduleScript(int scriptId, decimal agentId)
        {
            var dbAgentId = ADOGateway.CreateParameter("@agentId", DbType.Decimal, agentId);
            var dbScriptId = ADOGateway.CreateParameter("@scriptId", DbType.Int32, scriptId);
            // DateTime.Now is local time, so the stored execution time is the machine's local
            // clock at the moment of insertion.
            var dbExecTime = ADOGateway.CreateParameter("@execTime", DbType.DateTime, DateTime.Now);
            var dbParameters = new[] { dbAgentId, dbScriptId, dbExecTime };

            const string query = "insert into scriptassignment " + 
                "(agentguid,scriptid,execscripttime,runcount,loglevel,scriptPriority) " +
                 "VALUES ( @agentId, @scriptId, @execTime, 1,0, NULL)";
            ADOGateway.ExecuteNonQuery(query, dbParameters);
            Console.WriteLine("Scheduling script {0} on Agent {1}", scriptId, agentId);
        }

        public static void ScheduleScript(string[] args)
        {
            // args[1] must parse as int and args[2] as decimal, or parsing throws before any
            // insert. For example, {"ScheduleScript","42","7"} schedules script 42 on agent 7.
            var scriptId = int.Parse(args[1]);
            var agentId = decimal.Parse(args[2]);
            var scriptUtility = new ScriptScheduler();
            scriptUtility.ScheduleScript(scriptId, agentId);
        }
    }
}
