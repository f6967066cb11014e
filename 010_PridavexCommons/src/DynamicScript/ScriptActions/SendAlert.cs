namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>Dynamic Script action for use with all platforms, to send an alert.</summary>
    public class SendAlert : ScriptAction
    {
        /// <summary>Constructs a Send Alert for all platforms.</summary>
        public SendAlert()
        {
            // The parameterless form targets all operating systems and stops the script on
            // failure.
            Init(OSTypeEnum.AllOperatingSystems, false);
        }

        /// <summary>Constructs a Send Alert for all platforms.</summary>
        /// <param name="continueOnFailure">Controls whether script continues to execute if this action fails.</param>
        public SendAlert(bool continueOnFailure)
        {
            Init(OSTypeEnum.AllOperatingSystems, continueOnFailure);
        }

        /// <summary>Constructs a Send Alert for a specific platform</summary>
        /// <param name="osTypeEnum">The operating system this action applies to</param>
        public SendAlert(OSTypeEnum osTypeEnum)
        {
            // Any platform value is accepted here; unlike UseCredentialExtended, no OS type is
            // rejected.
            Init(osTypeEnum, false);
        }

        /// <summary>Constructs a Send Alert for a specific platform</summary>
        /// <param name="osTypeEnum">The operating system this action applies to</param>
        /// <param name="continueOnFailure">Controls whether script continues to execute if this action fails.</param>
        public SendAlert(OSTypeEnum osTypeEnum, bool continueOnFailure)
        {
            Init(osTypeEnum, continueOnFailure);
        }

        /// <summary>The type of script action</summary>
        public override ActionTypeEnum ActionType
        {
            get
            {
                return ActionTypeEnum.SendAlert;
            }
        }

        /// <summary>The string that represents this action</summary>
        /// <returns>The string representation</returns>
        public override string ToString()
        {
            return string.Format("Send Alert; {0} {1}", this.OSTypeString, this.ContinueOnFailureString);
        }
        
        #region Private Methods

        /// <summary>Helper method to contain shared constructor logic</summary>
        /// <param name="osType">The operating system this action applies to</param>
        /// <param name="continueOnFailure">Controls whether script continues to execute if this action fails.</param>
        private void Init(OSTypeEnum osType, bool continueOnFailure)
        {
            // OSType and ContinueOnFailure are set through properties rather than base
            // constructors, so every overload shares the same path and defaults live only in the
            // callers of Init.
            this.OSType = osType;
            this.ContinueOnFailure = continueOnFailure;
        }

        #endregion /* Private Methods */
    }
}
