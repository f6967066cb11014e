/*
 * Wraps a named variable for fluent comparisons. The condition starts as an Equals test against an
 * empty string, and the defined value is the name wrapped in # marks, under an empty variable
 * name.
 */
using System;
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class VarFunction : ComparableFunction
    {
        public VarFunction(string varName)
        {
            IfCondition = new Pridavex.VSA2.ScriptBuilding.IfConditions.IfVariableCondition(
                varName, 
                Pridavex.VSA2.ScriptBuilding.IfConditions.AgentProcedureIfCondition.ComparatorType.Equals, 
                ""
            );
            DefinedVariable = new DefineConstantAction("", "#" + varName + "#");
        }

        public override bool HasLHSShortcut
        {
            get { return true; }
        }

    }
}
