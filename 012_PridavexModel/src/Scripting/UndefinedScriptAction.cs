/*
 * Holds a script action whose action type and three raw parameters are all set directly, with no
 * typed properties over them.
 */
namespace Pridavex.Model.Scripting
{
    public class UndefinedScriptAction : ScriptAction
    {
        public UndefinedScriptAction() { }
        public UndefinedScriptAction(ActionTypeEnum actionType, string param1, string param2, string param3)
            : this()
        {
            ActionType = actionType;
            Param1 = param1;
            Param2 = param2;
            Param3 = param3;
        }
    }
}
