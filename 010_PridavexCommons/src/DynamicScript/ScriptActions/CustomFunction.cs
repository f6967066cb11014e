namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>
    /// Shield and provide a wrapper for custom te functions, which can only be checked in after being defined in
    ///        KAgent/tosend/CodeGeneratorProgram/KAgentSendFunctionDefinitions.cs. Only VSA source control users can check
    ///        in a new definition function.
    /// </summary>
    public class CustomFunction : ScriptAction
    {
        /// <param name="customTeFuncId">This value is never sent to the KAgent. It identifies the custom te function.</param>
        /// <param name="funcParam1">Will usually be empty string ("").</param>
        /// <param name="funcParam2">Will usually be empty string ("").</param>
        /// <param name="funcParam3">Will usually be empty string ("").</param>
        public CustomFunction(int customTeFuncId, string funcParam1, string funcParam2, string funcParam3)
        {
            // Every constructor funnels through Init so the id and the three parameters are stored
            // the same way whichever base constructor set the OS type and failure flag.
            Init(customTeFuncId, funcParam1, funcParam2, funcParam3);
        }

        /// <param name="customTeFuncId">This value is never sent to the KAgent. It identifies the custom te function.</param>
        /// <param name="funcParam1">Will usually be empty string ("").</param>
        /// <param name="funcParam2">Will usually be empty string ("").</param>
        /// <param name="funcParam3">Will usually be empty string ("").</param>
        public CustomFunction(int customTeFuncId, string funcParam1, string funcParam2, string funcParam3, OSTypeEnum osTypeEnum)
            : base(osTypeEnum)
        {
            Init(customTeFuncId, funcParam1, funcParam2, funcParam3);
        }

        /// <param name="customTeFuncId">This value is never sent to the KAgent. It identifies the custom te function.</param>
        /// <param name="funcParam1">Will usually be empty string ("").</param>
        /// <param name="funcParam2">Will usually be empty string ("").</param>
        /// <param name="funcParam3">Will usually be empty string ("").</param>
        public CustomFunction(int customTeFuncId, string funcParam1, string funcParam2, string funcParam3, bool continueOnFailure)
            : base(continueOnFailure)
        {
            Init(customTeFuncId, funcParam1, funcParam2, funcParam3);
        }

        /// <param name="customTeFuncId">This value is never sent to the KAgent. It identifies the custom te function.</param>
        /// <param name="funcParam1">Will usually be empty string ("").</param>
        /// <param name="funcParam2">Will usually be empty string ("").</param>
        /// <param name="funcParam3">Will usually be empty string ("").</param>
        public CustomFunction(int customTeFuncId, string funcParam1, string funcParam2, string funcParam3, OSTypeEnum osTypeEnum, bool continueOnFailure)
            : base(osTypeEnum, continueOnFailure)
        {
            Init(customTeFuncId, funcParam1, funcParam2, funcParam3);
        }        

        /// <inheritdoc />
        public override ActionTypeEnum ActionType
        {
            // All custom functions share this one action type; CustomActionType is what tells them
            // apart.
            get { return ActionTypeEnum.ReservedInternalKServer; }
        }

        /// <summary>
        /// These wrappers map onto the base Param1..Param3 slots with no trimming or validation, so
        /// null or empty values are stored as given.
        /// </summary>
        private string FuncParam1
        {
            get { return Param1; }
            set { Param1 = value; }
        }
        private string FuncParam2
        {
            get { return Param2; }
            set { Param2 = value; }
        }
        private string FuncParam3
        {
            get { return Param3; }
            set { Param3 = value; }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Null or empty parameters print as "N/A", so an empty string and null cannot be told
            // apart in this text.
            return string.Format("CustomFunction ({0}): {1} {2} {3}; {4} {5}",
                                 CustomActionType,
                                 (string.IsNullOrEmpty(FuncParam1)) ? "N/A" : FuncParam1,
                                 (string.IsNullOrEmpty(FuncParam2)) ? "N/A" : FuncParam2,
                                 (string.IsNullOrEmpty(FuncParam3)) ? "N/A" : FuncParam3,
                                 OSTypeString,
                                 ContinueOnFailureString);
        }

        /// <summary>
        /// No check is made on the id or the parameters, unlike the other actions, which reject
        /// empty input.
        /// </summary>
        private void Init(int customTeFuncId, string funcParam1, string funcParam2, string funcParam3)
        {
            // The id goes into CustomActionType rather than a Param slot, leaving all three Param
            // slots free for the function's arguments.
            CustomActionType = customTeFuncId;
            FuncParam1 = funcParam1;
            FuncParam2 = funcParam2;
            FuncParam3 = funcParam3;
        }
    }
}
