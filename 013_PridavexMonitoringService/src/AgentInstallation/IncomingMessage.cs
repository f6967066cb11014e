/*
 * Declares the machine types an agent install can target, and a factory contract that turns a
 * sequence of agent-install start messages into a single agent procedure.
 */
using System.Xml.Serialization;
using Pridavex.Collector.Monitoring.Model.Messages;

namespace Pridavex.Monitoring.Service.AgentInstallation
{
    public enum TargetAgentMachineType
    {
        PC = 0,
        MAC = 4,
        LINUX = 5
    }     
    
    public interface IAgentInstallScriptFactory
    {
        VSA2.ScriptBuilding.AgentProcedure Generate(System.Collections.Generic.IEnumerable<AgentInstallStart> startMessages);
    }
}
