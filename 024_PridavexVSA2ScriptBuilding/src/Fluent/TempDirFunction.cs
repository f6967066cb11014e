/*
 * Stores the agent's temp directory path in a variable and builds a condition comparing that
 * variable to the empty string.
 */
using System;
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.VSA2.ScriptBuilding.Fluent {
    public class TempDirFunction : ComparableFunction {
        public TempDirFunction() {

            DefinedVariable = new DefineAgentTempDirectoryPathAction(GetRandomVarName("TempDir"));
            // Reads DefinedVariable, so it must follow the assignment above.
            IfCondition = new IfConditions.IfVariableCondition(DefinedVariable.VariableName, IfConditions.AgentProcedureIfCondition.ComparatorType.Equals, ""); 
        }
    }
}
