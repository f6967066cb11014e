/*
 * Builds the macOS counterpart: both constructors pass OSTypeEnum.MacOS_X to the base, the process
 * name lives in Param1, and ActionType reports RemoveProcFileMac.
 */
namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    public class RemoveProcFileMac : ScriptAction
    {
        /// <param name="procName">Just the name, e.g. "CreateOrUpdateUser"</param>
        public RemoveProcFileMac(string procName)
            : base(OSTypeEnum.MacOS_X)
        {
            Init(procName);
        }

        /// <param name="procName">Just the name, e.g. "CreateOrUpdateUser"</param>
        public RemoveProcFileMac(string procName, bool continueOnFailure)
            : base(OSTypeEnum.MacOS_X, continueOnFailure)
        {
            Init(procName);
        }

        /// <inheritdoc />
        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.RemoveProcFileMac; }
        }

        private string ProcName
        {
            get { return Param1; }
            set
            {
                // A value of "   " trims to length 0 and throws ArgumentException, so once
                // construction succeeds Param1 never holds a blank name.
                var valueTrim = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim();
                if (valueTrim.Length == 0) throw new System.ArgumentException("RemoveProcFileMac.Param1 cannot be null or empty!");
                Param1 = valueTrim;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // The name shown is the trimmed value read back from Param1 through the getter.
            return string.Format("Remove Proc File (Mac): {0}; {1} {2}", ProcName, OSTypeString, ContinueOnFailureString);
        }

        private void Init(string procName)
        {
            // Routing through the setter means every constructor validates the name before the
            // object is returned.
            ProcName = (string.IsNullOrEmpty(procName)) ? string.Empty : procName;
        }
    }
}
