namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>Dynamic Script action for use with Mac/Darwin specific Write Proc File for creation of daemons</summary>
    public class WriteProcFileMac : ScriptAction
    {
        /// <summary>Constructs the Mac specific Write Proc File Action</summary>
        /// <param name="procName">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="sourceProcPath">Required, will be trimmed for whitespace and cannot be null or empty. If it is not fully qualified, it is relative to CWD.</param>
        /// <param name="option">Indicates when to install the service: IF_MISSING, ALWAYS, NEVER</param>
        public WriteProcFileMac(string procName, string sourceProcPath, ProcWriteOption option)
            : base(OSTypeEnum.MacOS_X)
        {
            // The base constructor fixes the platform to MacOS_X.
            Init(procName, sourceProcPath, option);
        }

        /// <summary>Constructs the Mac specific Write Proc File Action</summary>
        /// <param name="procName">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="sourceProcPath">Required, will be trimmed for whitespace and cannot be null or empty. If it is not fully qualified, it is relative to CWD.</param>
        /// <param name="option">Indicates when to install the service: IF_MISSING, ALWAYS, NEVER</param>
        /// <param name="continueOnFailure">Controls whether script continues to execute if this action fails.</param>
        public WriteProcFileMac(string procName, string sourceProcPath, ProcWriteOption option, bool continueOnFailure)
            : base(OSTypeEnum.MacOS_X, continueOnFailure)
        {
            Init(procName, sourceProcPath, option);
        }

        /// <summary>The type of script action</summary>
        public override ActionTypeEnum ActionType
        {
            get
            {
                return ActionTypeEnum.WriteProcFileMac;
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
                // Null, empty or whitespace-only names all reach this test as an empty string and
                // throw.
                if (newValue.Length == 0)
                {
                    throw new System.ArgumentException("WriteProcFileMac.Param1 cannot be null or empty!");
                }

                this.Param1 = newValue;
            }
        }

        /// <summary>The OSX specific file path to the daemon's executable</summary>
        private string SourceProcPath
        {
            get
            {
                return this.Param2;
            }
            set
            {
                // will throw exception for null or empty
                string newValue = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
                // The source path is trimmed and required; a relative path is kept as given and
                // not resolved here.
                if (newValue.Length == 0)
                {
                    throw new System.ArgumentException("WriteProcFileMac.Param2 cannot be null or empty!");
                }

                this.Param2 = newValue;
            }
        }
        
        /// <summary>When to write the Mac OSX specific file: IF_MISSING, ALWAYS, NEVER</summary>
        private ProcWriteOption WriteOption
        {
            get
            {
                // Param3 holds the option as a decimal integer string; Convert.ToInt32 throws if
                // it holds anything non-numeric.
                return (ProcWriteOption)System.Convert.ToInt32(this.Param3);
            }
            set
            {
                // Format "D" stores the numeric value rather than the member name, so the getter
                // can parse it back.
                this.Param3 = value.ToString("D");
            }
        }
        
        /// <summary>The string that represents this action</summary>
        /// <returns>The string representation</returns>
        public override string ToString()
        {
            return string.Format("Write Proc File (Mac): {0}, Source {1} ({2}); {3} {4}", 
                this.ProcName, this.SourceProcPath, ProcWriteOptionString(this.WriteOption), 
                this.OSTypeString, this.ContinueOnFailureString);
        }

        #region Private Methods

        /// <summary>Helper method to contain shared constructor logic</summary>
        /// <param name="procName">The name of the process to run (cannot be null or empty; will be trimmed)</param>
        /// <param name="sourceProcPath">The path for the daemon's executable</param>
        /// <param name="option">When to copy the Mac OSX specific file</param>
        private void Init(string procName, string sourceProcPath, ProcWriteOption option)
        {
            this.ProcName = string.IsNullOrEmpty(procName) ? string.Empty : procName;
            this.SourceProcPath = string.IsNullOrEmpty(sourceProcPath) ? string.Empty : sourceProcPath;
            // The option is written last, so a bad name or path throws before Param3 is set.
            this.WriteOption = option;
        }

        #endregion /* Private Methods */
    }
}
