/*
 * A comparable function whose left side is a variable with a random name such as
 * "InstallDir.123456789", defined by an agent-install-directory action that travels with each
 * test.
 */
using System;
using Pridavex.VSA2.ScriptBuilding.Actions;
using Pridavex.VSA2.ScriptBuilding.IfConditions;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class InstallDirFunction : ComparableFunction
    {
        public InstallDirFunction()
        {
            DefinedVariable = new DefineAgentInstallDirectoryPathAction(GetRandomVarName("InstallDir"));
            // Replaces the base condition so that tests read this defined variable.
            IfCondition = new IfVariableCondition(DefinedVariable.VariableName, AgentProcedureIfCondition.ComparatorType.Equals, "");
        }
    }
}
