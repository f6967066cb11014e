/*
 * Wraps an SQL command as a comparable function whose result variable is checked against the empty
 * string.
 */
using System;
using Pridavex.VSA2.ScriptBuilding.Actions;
using Iesi.Collections;

namespace Pridavex.VSA2.ScriptBuilding.Fluent {
    public class SQLFunction : ComparableFunction {
        public SQLFunction(string sql) {
            DefinedVariable = new ExecuteSqlCommandAction(GetRandomVarName("SQL"), sql);
            // This reads the variable name from DefinedVariable, so it must come after the line
            // above assigns it.
            IfCondition = new IfConditions.IfVariableCondition(DefinedVariable.VariableName, IfConditions.AgentProcedureIfCondition.ComparatorType.Equals, "");
           
        }
    }
}
