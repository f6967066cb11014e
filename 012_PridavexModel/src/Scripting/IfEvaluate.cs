/*
 * Script condition with function number 11; its constructor sets the comparator to None and it
 * adds no parameters of its own.
 */
namespace Pridavex.Model.Scripting
{
    public class IfEvaluate : ScriptIfCondition
    {
        public override int FunctionNumber { get { return 11; } }

        public IfEvaluate()
        {
            Comparator = ComparatorType.None;
        }

        #region ToString
        public override string ToString()
        {
            return "Evaluate";
        }
        #endregion
    }
}
