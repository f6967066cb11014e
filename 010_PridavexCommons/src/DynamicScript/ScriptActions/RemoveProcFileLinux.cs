/*
 * Builds a script action that removes a proc file on Linux and carries one process name in Param1.
 * Both constructors pin the OS to OSTypeEnum.Linux, and ActionType reports RemoveProcFileLinux.
 * The name is trimmed and checked as it is set, so construction throws on blank input.
 */
namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    public class RemoveProcFileLinux : ScriptAction
    {
        /// <param name="procName">Just the name, e.g. "CreateOrUpdateUser"</param>
        public RemoveProcFileLinux(string procName)
            : base(OSTypeEnum.Linux)
        {
            Init(procName);
        }

        /// <param name="procName">Just the name, e.g. "CreateOrUpdateUser"</param>
        public RemoveProcFileLinux(string procName, bool continueOnFailure)
            : base(OSTypeEnum.Linux, continueOnFailure)
        {
            Init(procName);
        }

        /// <inheritdoc />
        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.RemoveProcFileLinux; }
        }

        private string ProcName
        {
            get { return Param1; }
            set
            {
                // Null, empty and whitespace-only names all reach length 0 here and throw
                // ArgumentException; for example "  CreateOrUpdateUser " is stored as
                // "CreateOrUpdateUser".
                var valueTrim = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim();
                if (valueTrim.Length == 0) throw new System.ArgumentException("RemoveProcFileLinux.Param1 cannot be null or empty!");
                Param1 = valueTrim;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("Remove Proc File (Linux): {0}; {1} {2}", ProcName, OSTypeString, ContinueOnFailureString);
        }

        private void Init(string procName)
        {
            // Assigning through ProcName rather than Param1 makes each constructor run the
            // setter's trim and blank check.
            ProcName = (string.IsNullOrEmpty(procName)) ? string.Empty : procName;
        }
    }
}
