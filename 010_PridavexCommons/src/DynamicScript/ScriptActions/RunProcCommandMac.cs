namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>Dynamic Script action for use with MacOS_X/Darwin platforms, to run a proc command.</summary>
    public class RunProcCommandMac : ScriptAction
    {
        /// <summary>Constructs the Mac/Darwin specific Run Proc Command Action</summary>
        /// <param name="procName">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="procFunctionArguments">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="option">The process will not be started if the option indicated is ANY, WAIT, NOWAIT and the previous action execution indicates the process is still running. Otherwise,
        /// this option is ignored.</param>
        public RunProcCommandMac(string procName, string procFunctionArguments, ProcRunOption option)
            : base(OSTypeEnum.MacOS_X)
        {
            // Both constructors funnel through Init so the trim and non-empty checks on name and
            // arguments apply the same way; an empty or whitespace-only value throws
            // ArgumentException before the action is usable.
            Init(procName, procFunctionArguments, option);
        }

        /// <summary>Constructs the Mac/Darwin specific Run Proc Command Action</summary>
        /// <param name="procName">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="procFunctionArguments">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="option">The process will not be started if the option indicated is ANY, WAIT, NOWAIT and the previous action execution indicates the process is still running. Otherwise,
        /// this option is ignored.</param>
        /// <param name="continueOnFailure">Controls whether script continues to execute if this action fails.</param>
        public RunProcCommandMac(string procName, string procFunctionArguments, ProcRunOption option, bool continueOnFailure)
            : base(OSTypeEnum.MacOS_X, continueOnFailure)
        {
            // The base constructor fixes the platform to MacOS_X, so callers cannot retarget this
            // action to another OS.
            Init(procName, procFunctionArguments, option);
        }

        /// <summary>The type of script action</summary>
        public override ActionTypeEnum ActionType
        {
            get
            {
                return ActionTypeEnum.RunProcCommandMac;
            }
        }

        /// <summary>The name of the process to run</summary>
        private string ProcName
        {
            get
            {
                return this.Param1;
            }
            set
            {
                // will throw exception for null or empty
                string newValue = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
                // Null and empty are first mapped to an empty string so that one length test
                // rejects null, empty and whitespace-only input alike; "  x " is stored as "x".
                if (newValue.Length == 0)
                {
                    throw new System.ArgumentException("RunProcCommandMac.Param1 cannot be null or empty!");
                }

                // The stored value is always the trimmed form, so ToString and any reader of
                // Param1 never see surrounding whitespace.
                this.Param1 = newValue;
            }
        }

        /// <summary>The arguments to the process function.</summary>
        private string ProcFunctionArguments
        {
            get
            {
                return this.Param2;
            }
            set
            {
                // will throw exception for null or empty
                string newValue = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();

                if (newValue.Length == 0)
                {
                    throw new System.ArgumentException("RunProcCommandMac.Param2 cannot be null or empty!");
                }

                // Arguments are stored trimmed, so leading or trailing spaces a caller intended as
                // part of the arguments are dropped.
                this.Param2 = newValue;
            }
        }

        /// <summary>How the run proc command should behave</summary>
        private ProcRunOption RunOption
        {
            get
            {
                // Param3 holds the option as a decimal integer string; Convert.ToInt32 throws if
                // Param3 was set to something non-numeric elsewhere.
                return (ProcRunOption)System.Convert.ToInt32(this.Param3);
            }
            set
            {
                // Format "D" writes the underlying integer, not the member name, so an option with
                // value 2 is stored as "2" and round-trips through the getter.
                this.Param3 = value.ToString("D");
            }
        }
        
        /// <summary>The string that represents this action</summary>
        /// <returns>The string representation</returns>
        public override string ToString()
        {
            return string.Format("Run Proc Command (Mac): {0} {1} ({2}); {3} {4}", 
                this.ProcName, this.ProcFunctionArguments, ProcRunOptionString(this.RunOption), 
                this.OSTypeString, this.ContinueOnFailureString);
        }

        /// <summary>Helper method to contain shared constructor logic</summary>
        /// <param name="procName">Will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="procFunctionArguments">Will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="option">Run proc command type</param>
        private void Init(string procName, string procFunctionArguments, ProcRunOption option)
        {
            this.ProcName = string.IsNullOrEmpty(procName) ? string.Empty : procName;
            this.ProcFunctionArguments = string.IsNullOrEmpty(procFunctionArguments) ? string.Empty : procFunctionArguments;
            // The option is set last, after both string checks, so a bad name or argument throws
            // before Param3 is written.
            this.RunOption = option;
        }
    }
}
