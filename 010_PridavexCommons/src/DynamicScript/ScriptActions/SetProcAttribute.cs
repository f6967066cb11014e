namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>Dynamic Script action to be used on Windows platforms to set process attributes.</summary>
    public class SetProcAttribute : ScriptAction
    {
        /// <summary>See <see cref="SetProcAttribute"/> for documentation.</summary>
        public SetProcAttribute(string procOrDllName, string attributeIdentifier, string attributeValue)
        {
            // Unlike the other actions, Init passes the raw arguments; the property setters handle
            // null themselves.
            Init(procOrDllName, attributeIdentifier, attributeValue);
        }

        /// <summary>See <see cref="SetProcAttribute"/> for documentation.</summary>
        public SetProcAttribute(string procOrDllName, string attributeIdentifier, string attributeValue, OSTypeEnum osTypeEnum)
            : base(osTypeEnum)
        {
            Init(procOrDllName, attributeIdentifier, attributeValue);
        }

        /// <summary>See <see cref="SetProcAttribute"/> for documentation.</summary>
        public SetProcAttribute(string procOrDllName, string attributeIdentifier, string attributeValue, bool continueOnFailure)
            : base(continueOnFailure)
        {
            Init(procOrDllName, attributeIdentifier, attributeValue);
        }

        /// <summary>See <see cref="SetProcAttribute"/> for documentation.</summary>
        public SetProcAttribute(string procOrDllName, string attributeIdentifier, string attributeValue, OSTypeEnum osTypeEnum, bool continueOnFailure)
            : base(osTypeEnum, continueOnFailure)
        {
            Init(procOrDllName, attributeIdentifier, attributeValue);
        }

        /// <summary>The type of script action</summary>
        public override ActionTypeEnum ActionType
        {
            get
            {
                return ActionTypeEnum.SetProcAttribute;
            }
        }

        /// <summary>The name of the proc or dll to perform this action on</summary>
        private string ProcOrDllName
        {
            get
            {
                return this.Param1;
            }
            set
            {
                // will throw exception for null or empty
                string newValue = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
                
                // After trimming, this test is equivalent to a zero-length check; whitespace-only
                // names throw.
                if (string.IsNullOrEmpty(newValue))
                {
                    throw new System.ArgumentException("SetProcAttribute.Param1 cannot be null or empty!");
                }

                this.Param1 = newValue;
            }
        }

        /// <summary>The attribute to control</summary>
        private string AttributeIdentifier
        {
            get
            {
                return this.Param2;
            }
            set
            {
                // will throw exception for null or empty
                string newValue = string.IsNullOrEmpty(value) ? string.Empty : value.Trim();

                if (string.IsNullOrEmpty(newValue))
                {
                    throw new System.ArgumentException("SetProcAttribute.Param2 cannot be null or empty!");
                }

                // Only the identifiers 1, 2, 3, 0x1002 and 0x1003 are accepted; the hex forms
                // compare case-insensitively, so "0X1002" passes, while the decimal forms must
                // match exactly.
                if (false == newValue.Trim().Equals("1") &&
                    false == newValue.Trim().Equals("2") &&
                    false == newValue.Trim().Equals("3") &&
                    false == newValue.Trim().ToLower().Equals("0x1002") &&
                    false == newValue.Trim().ToLower().Equals("0x1003"))
                {
                    string message = string.Format("Invalid SetProcAttribute.Param2 ({0})", newValue);
                    throw new System.ArgumentException(message);
                }

                // The value stored keeps its original hex casing, so "0X1002" is saved as typed
                // after trimming.
                this.Param2 = newValue;
            }
        }

        /// <summary>The value of the attribute identified by AttributeIdentifier</summary>
        private string AttributeValue
        {
            get
            {
                return this.Param3;
            }
            set
            {
                // The attribute value is not validated or trimmed and may be null; ToString maps
                // null to an empty string.
                this.Param3 = value;
            }
        }
               
        /// <summary>The string that represents this action</summary>
        /// <returns>The string representation</returns>
        public override string ToString()
        {
            return string.Format("Set Proc Attribute: {0} {1} ({2}); {3} {4}",
                this.ProcOrDllName, this.AttributeIdentifier, string.IsNullOrEmpty(this.AttributeValue) ? string.Empty : this.AttributeValue,
                this.OSTypeString, this.ContinueOnFailureString);
        }

        #region Private Methods

        /// <summary>Helper method to contain shared constructor logic</summary>
        /// <param name="procOrDllName">The name of the proc or dll to perform this action on (cannot be null or empty)</param>
        /// <param name="attributeIdentifier">The attribute to control</param>
        /// <param name="attributeValue">The value of the attribute identified by AttributeIdentifier</param>
        private void Init(string procOrDllName, string attributeIdentifier, string attributeValue)
        {
            this.ProcOrDllName = procOrDllName;
            this.AttributeIdentifier = attributeIdentifier;
            // The value is set after the identifier check, so an invalid identifier throws before
            // Param3 changes.
            this.AttributeValue = attributeValue;
        }

        #endregion /* Private Methods */
    }
}
