/*
 * Builds registry-key tests for the condition builder. The constructor defines a variable holding
 * the key's value under a random "Reg"-prefixed name and prepares one IfRegistryValue condition on
 * the same key. EQ and NEQ either set that shared condition's comparator and value and return a
 * clone of it, or, for an empty constant, return a separate key-existence test.
 */
namespace Pridavex.Model.Scripting.Builder
{
    public class RegFunction : ComparableFunction
    {
        public RegFunction(string regKey)
        {
            DefinedVariable = new DefineRegistryValue(GetRandomVarName("Reg"), regKey);
            IfRegistryValue ifCondition = new IfRegistryValue();
            ifCondition.RegistryKey = regKey;
            IfCondition = (ScriptIfCondition)ifCondition;
        }

        /// <summary>
        /// An empty or null constant is turned into a test that the key is absent instead of the
        /// value test.
        /// </summary>
        protected override ConditionTest EQ(string constant)
        {
            if (string.IsNullOrEmpty(constant))
            {
                IfRegistryKeyExists condition = new IfRegistryKeyExists();
                condition.RegistryKey = ((ScriptIfCondition)IfCondition as IfRegistryValue).RegistryKey;
                condition.Comparator = ScriptIfCondition.ComparatorType.Absent;
                return new ConditionTest(condition);
            }
            else
            {
                IfCondition.Comparator = ScriptIfCondition.ComparatorType.Equals;
                IfCondition.CompareToValue = constant;
            }
            // Cloning matters because IfCondition is shared and rewritten by every EQ or NEQ call;
            // without the clone, earlier tests would change along with it.
            return new ConditionTest(IfCondition.Clone());
        }

        protected override ConditionTest NEQ(string constant)
        {
            ConditionTest test;
            // An empty or null constant becomes an Exists test on the key, the opposite of EQ's
            // Absent test.
            if (string.IsNullOrEmpty(constant))
            {
                var condition = new IfRegistryKeyExists();
                condition.RegistryKey =
                    ((ScriptIfCondition)IfCondition as IfRegistryValue).RegistryKey;
                condition.Comparator = ScriptIfCondition.ComparatorType.Exists;
                return new ConditionTest(condition);
            }
            else
            {
                IfCondition.Comparator = ScriptIfCondition.ComparatorType.NotEquals;
                IfCondition.CompareToValue = constant;
            }
            test = new ConditionTest(IfCondition.Clone());
            return test;
        }

        public override bool HasLHSShortcut
        {
            get { return true; }
        }
    }
}
