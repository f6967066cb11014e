/*
 * Static factories that each wrap a newly built if-condition in a ConditionTest and return it as a
 * ConditionBuilder, so a fluent condition chain can start from one call. Most pass their arguments
 * straight to the condition's constructor. AppRunning and ServiceRunning instead create the
 * condition empty and set its name property before wrapping it.
 */
using Pridavex.VSA2.ScriptBuilding.IfConditions;
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class Is
    {
        // Of File(s) type:
        public static ConditionBuilder RegKeyAt(string regKey)
        {
            return new ConditionTest(new IfRegistryKeyExistsCondition(regKey));
        }
        public static ConditionBuilder FileAt(string filePath)
        {
            return new ConditionTest(new IfFileExistsCondition(filePath));
        }
        // Of Interactive type:
        public static ConditionBuilder UserAnswerYes(string question, 
            string yesMessage, string noMessage, int timeout)
        {
            return new ConditionTest(
                new IfUserAnswersYesCondition(question, yesMessage, 
                noMessage, timeout));
        }
        /// <summary>
        /// Takes no argument, so the condition is wrapped with whatever defaults its parameterless
        /// constructor sets.
        /// </summary>
        public static ConditionBuilder UserLoggedIn()
        {
            return new ConditionTest(
                new IfUserLoggedInCondition());
        }

        // Of Misc type
        public static ConditionBuilder AppRunning(string app)
        {
            IfApplicationRunningCondition c = 
                new IfApplicationRunningCondition();
            c.ApplicationName = app;
            return new ConditionTest(c);
        }
        public static ConditionBuilder ServiceRunning(string service)
        {
            IfServiceRunningCondition c =
                new IfServiceRunningCondition();
            c.ServiceName = service;
            return new ConditionTest(c);
        }
    }
}
