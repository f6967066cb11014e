/*
 * Turns comparisons on a registry value into If conditions. The constructor declares a variable
 * that reads the registry key and sets up a value condition for that key. EQ and NEQ with a
 * non-empty constant write the comparator and value into that shared condition and wrap a clone of
 * it. With a null or empty constant, they instead build a separate key-presence condition for the
 * same key. That condition tests Absent for equality and Exists for inequality, and the shared
 * condition is left unchanged.
 */
using Pridavex.VSA2.ScriptBuilding.Actions;
using Pridavex.VSA2.ScriptBuilding.IfConditions;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class RegFunction : ComparableFunction
    {
        public RegFunction(string regKey)
        {
            DefinedVariable = new DefineRegistryValueAction(GetRandomVarName("Reg"), regKey);
            IfCondition = new IfRegistryValueCondition();
            ((IfRegistryValueCondition)IfCondition).RegistryKey = regKey;
            
        }

        protected override ConditionTest EQ(string constant)
        {
            // Here EQ("") yields an Absent test on the key rather than an Equals "" comparison.
            if (string.IsNullOrEmpty(constant))
            {
                // Transform any equals NULL/empty to a registry key absence check
                IfRegistryKeyExistsCondition c = new IfRegistryKeyExistsCondition();
                // Pass along the reg key from the value IfCondition
                c.RegistryKey = ((IfRegistryValueCondition)IfCondition).RegistryKey;
                c.Comparator = Pridavex.VSA2.ScriptBuilding.IfConditions.AgentProcedureIfCondition.ComparatorType.Absent;
                return new ConditionTest(c);
            } else {
                // The shared IfCondition keeps whichever comparator and value were set last, so
                // each call overwrites the previous one before cloning.
                IfCondition.Comparator = Pridavex.VSA2.ScriptBuilding.IfConditions.AgentProcedureIfCondition.ComparatorType.Equals;
                IfCondition.CompareToValue = constant;
            }
            return new ConditionTest(this.IfCondition.Clone());
        }

        protected override ConditionTest NEQ(string constant)
        {
            // Here NEQ(null) yields an Exists test on the key, the opposite of the empty-constant
            // EQ case.
            if (string.IsNullOrEmpty(constant))
            {
                // Transform any not-equals NULL/empty to a registry key 
                // exists check
                IfRegistryKeyExistsCondition c = new IfRegistryKeyExistsCondition();
                c.RegistryKey = ((IfRegistryValueCondition)IfCondition).RegistryKey;
                c.Comparator = Pridavex.VSA2.ScriptBuilding.IfConditions.AgentProcedureIfCondition.ComparatorType.Exists;
                return new ConditionTest(c);
            } else {
                IfCondition.Comparator = Pridavex.VSA2.ScriptBuilding.IfConditions.AgentProcedureIfCondition.ComparatorType.NotEquals;
                IfCondition.CompareToValue = constant;
            }
            // The ConditionTest gets a clone, so it is not handed the shared IfCondition object
            // that later calls overwrite.
            return new ConditionTest(this.IfCondition.Clone());
        }

        public override bool HasLHSShortcut
        {
            get { return true; }
        }
    }
}
