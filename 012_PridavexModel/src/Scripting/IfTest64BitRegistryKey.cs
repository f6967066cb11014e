/*
 * Script condition with function number 13: both constructors set the comparator to Exists,
 * RegistryKey is stored in the inherited Param1, and ToString shows the key.
 */
namespace Pridavex.Model.Scripting
{
    public class IfTest64BitRegistryKey : ScriptIfCondition
    {
        public override int FunctionNumber { get { return 13; } }

        public IfTest64BitRegistryKey()
        {
            this.Comparator = ComparatorType.Exists;
        }

        public IfTest64BitRegistryKey(string regKey)
            :this()
        {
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
            return string.Format("Reg Key '{0}' Exists", RegistryKey);
        }
        #endregion
    }
}
