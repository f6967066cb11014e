namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>
    /// Sets a script variable: the variable type goes in Param1 as its number, the value (registry
    /// path, file, constant...) in Param2 and the variable name in Param3.
    /// </summary>
    public class GetVariable : ScriptAction
    {
        public GetVariable(GetVariableType variableType, string variableValue, string variableName)
        {
            Init(variableType, variableValue, variableName);
        }

        public GetVariable(GetVariableType variableType, string variableValue, string variableName, OSTypeEnum osTypeEnum)
            : base(osTypeEnum)
        {
            Init(variableType, variableValue, variableName);
        }

        public GetVariable(GetVariableType variableType, string variableValue, string variableName, bool continueOnFailure)
            : base(continueOnFailure)
        {
            Init(variableType, variableValue, variableName);
        }

        public GetVariable(GetVariableType variableType, string variableValue, string variableName, OSTypeEnum osTypeEnum, bool continueOnFailure)
            : base(osTypeEnum, continueOnFailure)
        {
            Init(variableType, variableValue, variableName);
        }

        /// <inheritdoc />
        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.GetVariable; }
        }

        public GetVariableType VariableType
        {
            get { return (GetVariableType)System.Convert.ToInt32(Param1); }
            protected set { Param1 = value.ToString("D"); }
        }

        public string VariableValue
        {
            get { return Param2; }
            protected set { Param2 = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }

        public string VariableName
        {
            get { return Param3; }
            protected set
            {
                var valueTrim = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim();
                if (valueTrim.Length == 0) throw new System.ArgumentException("GetVariable.Param3 cannot be null or empty!");
                Param3 = valueTrim;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("Get Variable ({0}): '{1}' into #{2}#; {3} {4}", VariableType, VariableValue, VariableName, OSTypeString, ContinueOnFailureString);
        }

        private void Init(GetVariableType variableType, string variableValue, string variableName)
        {
            VariableType = variableType;
            VariableValue = variableValue;
            VariableName = variableName;
        }
    }
}
