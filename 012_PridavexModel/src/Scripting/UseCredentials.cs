/*
 * Marks a script action of the user-credential type, with no parameters of its own.
 */
using System.Xml.Serialization;

namespace Pridavex.Model.Scripting
{
    public class UseCredentials : ScriptAction
    {
        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.UserCredential; }
        }
    }
}
