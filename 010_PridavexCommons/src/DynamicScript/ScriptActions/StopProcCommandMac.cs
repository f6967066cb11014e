namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>Dynamic Script action for use with Mac/Darwin, to run a proc command. This is in effect "unload a daemon (launchctl)" command.</summary>
    public class StopProcCommandMac : ScriptAction
    {
        /// <summary>Constructs the Mac specific Stop Proc Command Action</summary>
        /// <param name="procName">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        public StopProcCommandMac(string procName)
            : base(OSTypeEnum.MacOS_X)
        {
            // Passing null stores an empty Param2, which the agent treats as the 60-second
            // default.
            Init(procName, null);
        }

        /// <summary>Constructs the Mac specific Stop Proc Command Action</summary>
        /// <param name="procName">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="continueOnFailure">Controls whether script continues to execute if this action fails.</param>
        public StopProcCommandMac(string procName, bool continueOnFailure)
            : base(OSTypeEnum.MacOS_X, continueOnFailure)
        {
            Init(procName, null);
        }

        /// <summary>Constructs the Mac specific Stop Proc Command Action</summary>
        /// <param name="procName">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="timeoutSeconds">Prevents blocking for any more than this number of seconds.</param>
        public StopProcCommandMac(string procName, int timeoutSeconds)
            : base(OSTypeEnum.MacOS_X)
        {
            Init(procName, timeoutSeconds);
        }

        /// <summary>Constructs the Mac specific Stop Proc Command Action</summary>
        /// <param name="procName">Required, will be trimmed for whitespace and cannot be null or empty.</param>
        /// <param name="timeoutSeconds">Prevents blocking for any more than this number of seconds.</param>
        /// <param name="continueOnFailure">Controls whether script continues to execute if this action fails.</param>
        public StopProcCommandMac(string procName, int timeoutSeconds, bool continueOnFailure)
            : base(OSTypeEnum.MacOS_X, continueOnFailure)
        {
            Init(procName, timeoutSeconds);
        }

        /// <summary>The type of script action</summary>
        public override ActionTypeEnum ActionType
        {
            get
            {
                return ActionTypeEnum.StopProcCommandMac;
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
                if (newValue.Length == 0)
                {
                    throw new System.ArgumentException("StopProcCommandMac.Param1 cannot be null or empty!");
                }

                this.Param1 = newValue;
            }
        }

        /// <summary>If specified, method will wait with this long to try to stop the process before declaring actions a failure.</summary>
        private int? TimeoutSeconds
        {
            get
            {
                // An empty Param2 means no timeout was given; any other content must parse as an
                // integer or Convert throws.
                if (false == string.IsNullOrEmpty(this.Param2))
                {
                    return System.Convert.ToInt32(this.Param2);
                }

                // null means 60 seconds, which will be handled at the agent
                return null;
            }
            set
            {
                // any negative, zero, or null = 60 seconds
                if (value.HasValue)
                {
                    // Negative timeouts are clamped to 0 and stored as "0"; by the setter's own
                    // rule zero also means the 60-second default, so -5 and 0 both store "0".
                    int seconds = value.Value < 0 ? 0 : value.Value; 
                    
                    // Zero is stored as "0", so the getter returns 0 rather than null and ToString
                    // shows "Timeout 0 seconds", even though the agent applies 60.
                    this.Param2 = System.Convert.ToString(seconds);
                }
                else
                {
                    // null means 60 seconds, which will be handled at the agent
                    this.Param2 = string.Empty;
                }
            }
        }
        
        /// <summary>The string that represents this action</summary>
        /// <returns>The string representation</returns>
        public override string ToString()
        {
            // Only a missing timeout is displayed as 60; a stored 0 is shown as 0.
            string seconds = this.TimeoutSeconds.HasValue ? System.Convert.ToString(this.TimeoutSeconds.Value) : "60";
            return string.Format("Stop Proc Command (Mac): {0}, Timeout {1} seconds; {2} {3}",
                this.ProcName, seconds, this.OSTypeString, this.ContinueOnFailureString);
        }
        
        #region Private Methods

        /// <summary>Helper method to contain shared constructor logic</summary>
        /// <param name="procName">The proc to stop</param>
        /// <param name="timeoutSeconds">The timeout to wait for the process, if not null</param>
        private void Init(string procName, int? timeoutSeconds)
        {
            this.ProcName = string.IsNullOrEmpty(procName) ? string.Empty : procName;
            // The timeout is set after the name check, so an invalid name throws before Param2 is
            // written.
            this.TimeoutSeconds = timeoutSeconds;
        }

        #endregion
    }
}
