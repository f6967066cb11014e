/*
 * Script condition with function number 12 whose registry key is held in the inherited Param1, so
 * RegistryKey and Param1 are one value; the two-argument constructor also sets the comparator.
 */
namespace Pridavex.Model.Scripting
{
    public class IfCheck64BitRegistryValue : ScriptIfCondition
    {
        public override int FunctionNumber { get { return 12; } }

        public IfCheck64BitRegistryValue() { }

        public IfCheck64BitRegistryValue(ComparatorType comparatorType, string regKey)
            :this()
        {
            this.Comparator = comparatorType;
            this.RegistryKey = regKey;
        }

        public virtual string RegistryKey
        {
            get { return Param1; }
            set { Param1 = value; }
        }

        #region ToString
        public override string ToString()
        {
            return "Check 64-bit Registry Value";
        }
        #endregion
    }
}
