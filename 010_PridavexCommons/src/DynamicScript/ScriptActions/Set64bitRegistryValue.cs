namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>See <see cref="ScriptActionSet64bitRegistryValue"/> for documentation.</summary>
    public class Set64bitRegistryValue : ScriptAction
    {
        /// <summary>See <see cref="ScriptActionSet64bitRegistryValue"/> for documentation.</summary>
        public Set64bitRegistryValue(string registryEntry, string dataValue, Microsoft.Win32.RegistryValueKind registryDataType)
        {
            // Without an OS type or failure flag, the base defaults apply for both.
            Init(registryEntry, dataValue, registryDataType);
        }

        /// <summary>See <see cref="ScriptActionSet64bitRegistryValue"/> for documentation.</summary>
        public Set64bitRegistryValue(string registryEntry, string dataValue, Microsoft.Win32.RegistryValueKind registryDataType, OSTypeEnum osTypeEnum)
            : base(osTypeEnum)
        {
            Init(registryEntry, dataValue, registryDataType);
        }

        /// <summary>See <see cref="ScriptActionSet64bitRegistryValue"/> for documentation.</summary>
        public Set64bitRegistryValue(string registryEntry, string dataValue, Microsoft.Win32.RegistryValueKind registryDataType, bool continueOnFailure)
            : base(continueOnFailure)
        {
            Init(registryEntry, dataValue, registryDataType);
        }

        /// <summary>See <see cref="ScriptActionSet64bitRegistryValue"/> for documentation.</summary>
        public Set64bitRegistryValue(string registryEntry, string dataValue, Microsoft.Win32.RegistryValueKind registryDataType, OSTypeEnum osTypeEnum, bool continueOnFailure)
            : base(osTypeEnum, continueOnFailure)
        {
            Init(registryEntry, dataValue, registryDataType);
        }

        /// <summary>The type of script action</summary>
        public override ActionTypeEnum ActionType
        {
            get
            {
                return ActionTypeEnum.SetRegistryValue64bit;
            }
        }

        /// <summary>The name of the registry entry to set</summary>
        private string RegistryEntry
        {
            get
            {
                return this.Param1;
            }
            set
            {
                // will throw exception for null or empty
                string newValue = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
                // Null, empty or whitespace-only entry names all reach this test as an empty
                // string and throw.
                if (newValue.Length == 0)
                {
                    throw new System.ArgumentException("Set64bitRegistryValue.Param1 cannot be null or empty!");
                }
                
                this.Param1 = newValue;
            }
        }

        /// <summary>The value to set into a registry entry</summary>
        private string DataValue
        {
            get
            {
                return this.Param2;
            }
            set
            {
                // The data value is stored untrimmed and may be empty, since an empty registry
                // value is a legitimate setting.
                this.Param2 = value;
            }
        }

        /// <summary>The registry data type</summary>
        private string RegistryDataType
        {
            get
            {
                return this.Param3;
            }
            set
            {
                // will throw exception for null or empty
                string newValue = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
                if (newValue.Length == 0)
                {
                    throw new System.ArgumentException("Set64bitRegistryValue.Param3 cannot be null or empty!");
                }

                // The data type must be a name starting with "REG_" (ordinal, case-sensitive),
                // which guards against a conversion result that is not a registry type name.
                if (false == newValue.StartsWith("REG_", System.StringComparison.Ordinal))
                {
                    string message = string.Format("Set64bitRegistryValue.Param3 ({0}) is invalid!", newValue);
                    throw new System.ArgumentException(message);
                }

                this.Param3 = newValue;
            }
        }

        /// <summary>The string that represents this action</summary>
        /// <returns>The string representation</returns>
        public override string ToString()
        {
            return string.Format("Set 64-bit Registry Value: {0} = '{1}' ({2}); {3} {4}",
                this.RegistryEntry, this.DataValue, this.RegistryDataType, this.OSTypeString, this.ContinueOnFailureString);
        }
        
        #region Private Methods

        /// <summary>Helper method to contain shared constructor logic</summary>
        /// <param name="registryEntry">The name of the registry entry to set (cannot be null or empty; will be trimmed)</param>
        /// <param name="dataValue">The value to set into a registry entry</param>
        /// <param name="registryDataType">The registry data type</param>
        private void Init(string registryEntry, string dataValue, Microsoft.Win32.RegistryValueKind registryDataType)
        {
            this.RegistryEntry = string.IsNullOrEmpty(registryEntry) ? string.Empty : registryEntry;
            this.DataValue = string.IsNullOrEmpty(dataValue) ? string.Empty : dataValue;
            // The RegistryValueKind is converted to its text form before validation, so the checks
            // in RegistryDataType apply to that converted string, not to the enum.
            this.RegistryDataType = ScriptAction.RegistryValueKindToString(registryDataType);
        }

        #endregion /* Private Methods */
    }
}
