/*
 * A leaf of the condition tree: one ScriptIfCondition plus a negation flag, with Op fixed at Value
 * so it has no children and is never turned into And or Or.
 */
namespace Pridavex.Model.Scripting.Builder
{
	public class ConditionTest
        : ConditionBuilder
	{
        private Script script;
        private bool not;
        private bool reverseThenElse;
        private ScriptIfCondition ifTest;

        /// <summary>
        /// Toggles negation without changing the stored condition; ReverseThenElse follows Not, so
        /// two flips leave both false.
        /// </summary>
        public override void FlipNot()
        {
            not = !Not;

            ScriptIfCondition oppositeCondition = ifTest.OppositeIfCondition;

            reverseThenElse = Not;
        }
        public ConditionTest(ScriptIfCondition ifTest)
            : base(OperatorType.Value, null, null, null)
        {
            this.IfTest = ifTest;
        }
        /// <summary>
        /// Null variables are skipped, so a test built without implicit variables carries an empty
        /// list.
        /// </summary>
        public ConditionTest(ScriptIfCondition ifTest, DefineVariableBase lhsImplicit, DefineVariableBase rhsImplicit)
:			this(ifTest)
		{
            if (lhsImplicit != null)
                ImplicitlyDefinedVars.Add(lhsImplicit);
            if (rhsImplicit != null)
                ImplicitlyDefinedVars.Add(rhsImplicit);
        }

        public override OperatorType Op
        {
            get { return OperatorType.Value; }
            set { }
        }
		public bool Not
		{
			get { return not; }
		}
		public ScriptIfCondition IfTest
		{
			get { return ifTest; }
			set { ifTest = value; }
		}
        public bool ReverseThenElse
        {
            get { return reverseThenElse; }
        }
		public override string ToShortString()
		{
			return ToString();
        }
        /// <summary>
        /// A negated test prints as NOT (condition).
        /// </summary>
        public override string ToString()
        {
            string prequel = "";
            if (Not)
                prequel = "NOT (";

            string postquel = "";
            if (Not)
                postquel += ")";

            return prequel + IfTest.ToString() + postquel;
        }
    }
}
