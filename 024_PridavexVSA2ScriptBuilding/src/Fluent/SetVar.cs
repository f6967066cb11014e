/*
 * Second half of a fluent variable assignment. It holds a block and a variable name, and each To
 * overload appends a definition step for that name and returns the block so the chain continues.
 */
using Pridavex.VSA2.ScriptBuilding.Actions;


namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class SetVar
    {
        private CodeBlockBuilder sb;
        private string varName;

        public SetVar(CodeBlockBuilder sb, string varName)
        {
            this.sb = sb;
            this.varName = varName;
        }

        public CodeBlockBuilder To(string value)
        {
            sb.AddStep(new DefineConstantAction(varName, value));
            return sb;
        }

        public CodeBlockBuilder To(ComparableFunction f)
        {
            // The function object itself is cast and added as the step, so the argument must also
            // derive from DefineVariableBaseAction or the cast throws.
            DefineVariableBaseAction step = (DefineVariableBaseAction) f;
            step.VariableName = varName;
            sb.AddStep(step);
            return sb;
        }
    }
}
