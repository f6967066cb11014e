using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.VSA2.ScriptBuilding;
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.Monitoring.Service.AgentInstallation
{
    /// <summary>
    /// The agent procedure that hands agent install requests to the collector: one collector-manager call per
    /// request, the request going as a protobuf message in base64 (as the agent script router sends messages).
    /// </summary>
    public class AgentInstallScriptFactory : IAgentInstallScriptFactory
    {
        private const string CollectorManager = @"#agentDir#\knetcollector\Pridavex.Collector.Manager.exe";

        public AgentProcedure Generate(IEnumerable<AgentInstallStart> startMessages)
        {
            var starts = startMessages.ToArray();
            var procedure = new AgentProcedure(string.Format("DISCOVERY: Install Agents COUNT {0}", starts.Length))
                .Add(new DefineAgentInstallDirectoryPathAction("agentDir"));
            foreach (var start in starts)
            {
                using (var stream = new MemoryStream())
                {
                    ProtoBuf.Serializer.Serialize(stream, start);
                    procedure.Add(new ExecuteFileAction(CollectorManager,
                        "/Action:Message /Type:" + typeof(AgentInstallStart).Name + " /Body:" + Convert.ToBase64String(stream.ToArray())));
                }
            }
            return procedure;
        }
    }
}
