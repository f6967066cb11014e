/*
 * Stores the agent temp directory path in a generated variable and builds an IfVariable test on
 * it, which starts out as equal to empty.
 */
using System;

namespace Pridavex.Model.Scripting.Builder
{
    
    
    public class TempDirFunction : ComparableFunction
    {
        public TempDirFunction()
        {
            DefinedVariable = new DefineAgentTempDirectoryPath(GetRandomVarName("TempDir"));
            IfCondition = new IfVariable(DefinedVariable.VariableName, ScriptIfCondition.ComparatorType.Equals, "");
        }
    }
}
