/*
 * Helper returned by CodeBlockBuilder.SetVar; each To overload adds one variable-defining step to
 * the block and returns that block so chaining continues.
 */
namespace Pridavex.Model.Scripting.Builder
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
            sb.AddStep(new DefineConstant(varName, value));
            return sb;
        }

        public CodeBlockBuilder To(ComparableFunction f) 
        {
            // The function object itself is renamed to varName and added as the step, so reusing
            // one instance carries the latest name; a function that is not a DefineVariableBase
            // throws InvalidCastException.
            var def = (DefineVariableBase)f;
            def.VariableName = varName;
            sb.AddStep(def);
            return sb;
        }
    }
}
