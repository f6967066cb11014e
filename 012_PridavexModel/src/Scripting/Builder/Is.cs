namespace Pridavex.Model.Scripting.Builder
{
    /// <summary>
    /// Starts a condition for If/While from a single test on the agent.
    /// </summary>
    public class Is
    {
        public static ConditionBuilder RegKeyAt(string regKey)
        {
            return new ConditionTest(new IfRegistryKeyExists(regKey));
        }

        public static ConditionBuilder RegValueAt(string regValue)
        {
            IfRegistryValue c = new IfRegistryValue();
            c.RegistryKey = regValue;
            c.Comparator = ScriptIfCondition.ComparatorType.Exists;
            return new ConditionTest(c);
        }

        public static ConditionBuilder FileAt(string filePath)
        {
            return new ConditionTest(new IfFileExists(filePath));
        }

        public static ConditionBuilder AppRunning(string app)
        {
            IfApplicationRunning c = new IfApplicationRunning();
            c.ApplicationName = app;
            return new ConditionTest(c);
        }

        public static ConditionBuilder CheckVariable(string variableName, ScriptIfCondition.ComparatorType comparator, string value)
        {
            return new ConditionTest(new IfVariable(variableName, comparator, value));
        }
    }
}
