/*
 * Registers ScheduleScript and passes the raw arguments to ScriptScheduler. The scheduler reads
 * the script id from args[1] and the agent id from args[2].
 */
using System;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.ProcedureRunner
{
    public class ProcedureSchedulingPlugin : ICommandPlugin
    {
        public int Execute(String[] args)
        {
            ScriptScheduler.ScheduleScript(args);
            return 0;
        }

        public void PrintUsage()
        {
            Console.WriteLine(
@"Schedule a script by id to a specified agent to run at next checkin.");
            Console.WriteLine("KndUtil ScheduleScript <ScriptId> <AgentId>");
        }
        
        public string CommandKey
        {
            get { return "ScheduleScript"; }
        }

    }
}
