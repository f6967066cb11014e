/*
 * Stores a SQL command's result in a generated variable and builds an IfVariable test on it, which
 * starts out as equal to empty.
 */
using System;

namespace Pridavex.Model.Scripting.Builder
{
    
    
    public class SQLFunction : ComparableFunction
    {
        public SQLFunction(string sql)
        {
            DefinedVariable = new ExecuteSqlCommand(GetRandomVarName("SQL"), sql);
            IfCondition = new IfVariable(DefinedVariable.VariableName, ScriptIfCondition.ComparatorType.Equals, "");
        }
    }
}
