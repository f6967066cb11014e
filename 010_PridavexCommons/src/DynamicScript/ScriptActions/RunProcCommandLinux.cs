namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>
    /// Always targets Linux; the procedure name, arguments and output option go in Param1..Param3.
    /// </summary>
    public class RunProcCommandLinux : ScriptAction
    {
        /// <param name="procName">Just the name, e.g. "CreateOrUpdateUser"</param>
        /// <param name="procFunctionArguments">
        /// <para>No dynamic variables (including getVariable output) allowed for
        ///        this field.</para>
        /// </param>
        /// <param name="option">Whether output is stdout, stderr, or both.</param>
        public RunProcCommandLinux(string procName, string procFunctionArguments, ProcRunOption option)
            : base(OSTypeEnum.Linux)
        {
            Init(procName, procFunctionArguments, option);
        }

        /// <param name="procName">Just the name, e.g. "CreateOrUpdateUser"</param>
        /// <param name="procFunctionArguments">
        /// <para>No dynamic variables (including getVariable output) allowed for
        ///        this field.</para>
        /// </param>
        /// <param name="option">Whether output is stdout, stderr, or both.</param>
        public RunProcCommandLinux(string procName, string procFunctionArguments, ProcRunOption option, bool continueOnFailure)
            : base(OSTypeEnum.Linux, continueOnFailure)
        {
            Init(procName, procFunctionArguments, option);
        }

        /// <inheritdoc />
        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.RunProcCommandLinux; }
        }

        private string ProcName
        {
            get { return Param1; }
            set
            {
                // Trimmed before storing; null, empty or whitespace throws.
                var valueTrim = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim();
                if (valueTrim.Length == 0) throw new System.ArgumentException("RunProcCommandLinux.Param1 cannot be null or empty!");
                Param1 = valueTrim;
            }
        }
        private string ProcFunctionArguments
        {
            get { return Param2; }
            set
            {
                // Arguments are required: empty or whitespace-only input throws here, and
                // surrounding spaces are removed.
                var valueTrim = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim();
                if (valueTrim.Length == 0) throw new System.ArgumentException("RunProcCommandLinux.Param2 cannot be null or empty!");
                Param2 = valueTrim;
            }
        }
        /// <summary>
        /// The option is stored as its decimal number, e.g. a member with value 2 becomes "2", and
        /// is parsed back with Convert.ToInt32, so Param3 must stay numeric.
        /// </summary>
        private ProcRunOption RunOption
        {
            get { return (ProcRunOption)System.Convert.ToInt32(Param3); }
            set { Param3 = value.ToString("D"); }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("Run Proc Command (Linux): {0} {1} ({2}); {3} {4}", ProcName, ProcFunctionArguments, ProcRunOptionString(RunOption), OSTypeString, ContinueOnFailureString);
        }

        /// <summary>
        /// Assigned in this order, so an empty name throws before the arguments are checked.
        /// </summary>
        private void Init(string procName, string procFunctionArguments, ProcRunOption option)
        {
            ProcName = (string.IsNullOrEmpty(procName)) ? string.Empty : procName;
            ProcFunctionArguments = (string.IsNullOrEmpty(procFunctionArguments)) ? string.Empty : procFunctionArguments;
            RunOption = option;
        }
    }
}
