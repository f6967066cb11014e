namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>See <see cref="ScriptActionType.UseCredentialExtended"/> for documentation.</summary>
    public class UseCredentialExtended : ScriptAction
    {
        /// <summary>See <see cref="ScriptActionType.UseCredentialExtended"/> for documentation.</summary>
        public UseCredentialExtended(string dbTableName)
        {
            // The all-OS constructors skip ValidateOSType, since only an explicitly given platform
            // can be one of the rejected ones.
            Init(dbTableName, OSTypeEnum.AllOperatingSystems, false);
        }

        /// <summary>See <see cref="ScriptActionType.UseCredentialExtended"/> for documentation.</summary>
        public UseCredentialExtended(string dbTableName, bool continueOnFailure)
        {
            Init(dbTableName, OSTypeEnum.AllOperatingSystems, continueOnFailure);
        }

        /// <summary>See <see cref="ScriptActionType.UseCredentialExtended"/> for documentation.</summary>
        public UseCredentialExtended(string dbTableName, OSTypeEnum osTypeEnum)
        {
            // An explicit platform is checked first and throws ArgumentException for WindowsNT4,
            // WindowsMe or Windows98 before any field is set.
            InitValidated(dbTableName, osTypeEnum, false);
        }

        /// <summary>See <see cref="ScriptActionType.UseCredentialExtended"/> for documentation.</summary>
        public UseCredentialExtended(string dbTableName, OSTypeEnum osTypeEnum, bool continueOnFailure)
        {
            InitValidated(dbTableName, osTypeEnum, continueOnFailure);
        }

        /// <summary>The type of script action</summary>
        public override ActionTypeEnum ActionType
        {
            get
            {
                return ActionTypeEnum.UseCredentialExtended;
            }
        }

        /// <summary>The table to use the impersonated credential with</summary>
        private string DbTableName
        {
            get
            {
                return this.Param1;
            }
            set
            {
                // The table name is stored as given, with no trim or empty check; ToString shows
                // "Table not specified" for null or empty.
                this.Param1 = value;
            }
        }
        
        /// <summary>The string that represents this action</summary>
        /// <returns>The string representation</returns>
        public override string ToString()
        {
            return string.Format("Use Credential Extended: {0}; {1} {2}",
                string.IsNullOrEmpty(this.DbTableName) ? "Table not specified" : this.DbTableName,
                this.OSTypeString, this.ContinueOnFailureString);
        }

        #region Private Methods

        /// <summary>Helper method to contain shared constructor logic</summary>
        /// <param name="dbTableName">The table to use the impersonated credential with</param>
        /// <param name="osType">The platform this action applies to</param>
        /// <param name="continueOnFailure">If true, continue executing the script even if this step fails; otherwise abort execution</param>
        private void Init(string dbTableName, OSTypeEnum osType, bool continueOnFailure)
        {
            this.DbTableName = dbTableName;
            this.OSType = osType;
            this.ContinueOnFailure = continueOnFailure;
        }

        /// <summary>Additional validation for this action</summary>
        /// <param name="dbTableName">The table to use the impersonated credential with</param>
        /// <param name="osType">The platform this action applies to</param>
        /// <param name="continueOnFailure">If true, continue executing the script even if this step fails; otherwise abort execution</param>
        private void InitValidated(string dbTableName, OSTypeEnum osType, bool continueOnFailure)
        {
            ValidateOSType(osType);
            Init(dbTableName, osType, continueOnFailure);
        }

        /// <summary>Validates that the OS Type is allowed for DataSecurity, throws an exception if the OS Type is not allowed</summary>
        /// <param name="osType">The operating system this action applies to</param>
        private static void ValidateOSType(OSTypeEnum osType)
        {
            // Every OS value not listed falls through and is accepted, including non-Windows
            // platforms.
            switch (osType)
            {
                case OSTypeEnum.WindowsNT4:
                case OSTypeEnum.WindowsMe:
                case OSTypeEnum.Windows98:
                    throw new System.ArgumentException("UseCredentialExtended.osType is invalid! Windows 2000 and above only.");
            }
        }

        #endregion /* Private Methods */
    }
}
