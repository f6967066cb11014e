/*
 * Builds script conditions from C# comparison operators, so that an expression such as `installDir
 * == "x"` yields a ConditionTest rather than a bool. Each instance owns one mutable
 * ScriptIfCondition. Every operator first writes a comparator and compare value into that
 * condition and then calls NewTest, which packages a clone of the condition with the variables the
 * test depends on. When the right-hand side is another ComparableFunction, RegisterVar turns it
 * into a "#name#" token and holds its variable until NewTest hands it over. InstallDirFunction is
 * the concrete case: it binds the condition to a freshly defined install-directory variable.
 */
using System;


using Pridavex.Model.Scripting.Builder;


namespace Pridavex.Model.Scripting.Builder
{
    public delegate bool ConditionExpression();

	/// <summary>
	/// Base for values that can be compared inside a generated script. Each comparison operator
	/// writes the comparator and compare value into the instance's ScriptIfCondition and wraps a
	/// copy of it in a ConditionTest, so comparing the same instance twice keeps both comparisons.
	/// </summary>
	public abstract class ComparableFunction
	{
		protected ScriptIfCondition IfCondition
		{
			get { return _ifCondition; }
			set { _ifCondition = value; }
		}

		protected DefineVariableBase DefinedVariable
		{
			get { return definedVariable; }
			set { definedVariable = value; }
		}

        /// <summary>
        /// Appends a nine-digit number drawn from [100000000, 999999999) to the key, so
        /// GetRandomVarName("InstallDir") gives something like "InstallDir.123456789"; the names
        /// are random, not checked for uniqueness.
        /// </summary>
        protected string GetRandomVarName(string key)
        {
            return key + "." + randomizer.Next(100000000, 999999999).ToString();
        }

        private ScriptIfCondition _ifCondition;
        /// <summary>
        /// Static, so every instance draws its names from one shared Random sequence.
        /// </summary>
        protected static Random randomizer = new Random();
        private DefineVariableBase definedVariable;
        /// <summary>
        /// Holds the right-hand variable registered by RegisterVar until the next NewTest takes it
        /// and resets it to null.
        /// </summary>
        private DefineVariableBase rhsImplicitVar;

        public ComparableFunction()
        {
            // The placeholder condition is replaced by subclasses such as InstallDirFunction,
            // whose constructor runs after this one.
            _ifCondition = new IfVariable(GetRandomVarName("SQL."), ScriptIfCondition.ComparatorType.Equals, "");
        }
        /// <summary>
        /// When true, SurfaceImplicitLHSVar reports no left-hand variable for the tests this
        /// instance produces.
        /// </summary>
        virtual public bool HasLHSShortcut
        {
            get { return false; }
        }
        public static explicit operator DefineVariableBase(ComparableFunction regF)
        {
            return regF.definedVariable;
        }
        public static explicit operator ScriptIfCondition(ComparableFunction regF)
        {
            return regF._ifCondition;
        }
        /// <summary>
        /// Converts expr to its defined variable and returns it as a "#name#" token used as the
        /// compare value; a variable named "InstallDir.123456789" yields "#InstallDir.123456789#".
        /// Except for a VarFunction, the variable is also kept in rhsImplicitVar so the resulting
        /// ConditionTest carries it.
        /// </summary>
        public string RegisterVar(ComparableFunction expr)
        {
            DefineVariableBase retVal;

            retVal = (DefineVariableBase) expr;

            if (!(expr is VarFunction))
                rhsImplicitVar = retVal;

            return "#" + retVal.VariableName + "#";
        }
        /// <summary>
        /// RegisterVar runs before EQ, so rhsImplicitVar is already set when NewTest reads it. The
        /// token is never empty, so this path always uses Equals and never Absent.
        /// </summary>
        public static ConditionTest operator ==(ComparableFunction expr, ComparableFunction expr2)
        {
            return expr.EQ(expr.RegisterVar(expr2));
        }
        public static ConditionTest operator !=(ComparableFunction expr, ComparableFunction expr2)
        {
            return expr.NEQ(expr.RegisterVar(expr2));
        }
        public static ConditionTest operator >(ComparableFunction expr, ComparableFunction expr2)
        {
            return expr.GT(expr.RegisterVar(expr2));
        }
        public static ConditionTest operator <(ComparableFunction expr, ComparableFunction expr2)
        {
            return expr.LT(expr.RegisterVar(expr2));
        }
        public static ConditionTest operator >=(ComparableFunction expr, ComparableFunction expr2)
        {
            return expr.GTEQ(expr.RegisterVar(expr2));
        }
        public static ConditionTest operator <=(ComparableFunction expr, ComparableFunction expr2)
        {
            return expr.LTEQ(expr.RegisterVar(expr2));
        }
        /// <summary>
        /// Contains passes the implicit left-hand variable to the ConditionTest; its right-hand
        /// side is a constant.
        /// </summary>
        public ConditionTest Contains(string constant)
        {
            _ifCondition.Comparator = ScriptIfCondition.ComparatorType.Contains;
            _ifCondition.CompareToValue = constant;
            // Unlike NewTest, this passes null as the right-hand variable and leaves
            // rhsImplicitVar untouched.
            return new ConditionTest(_ifCondition.Clone(), this.SurfaceImplicitLHSVar(), null);
        }
        public static ConditionTest operator ==(ComparableFunction expr, string constant)
        {
            return expr.EQ(constant);
        }
        public static ConditionTest operator !=(ComparableFunction expr, string constant)
        {
            return expr.NEQ(constant);
        }
        public static ConditionTest operator >(ComparableFunction expr, string constant)
        {
            return expr.GT(constant);
        }
        public static ConditionTest operator <(ComparableFunction expr, string constant)
        {
            return expr.LT(constant);
        }
        public static ConditionTest operator >=(ComparableFunction expr, string constant)
        {
            return expr.GTEQ(constant);
        }
        public static ConditionTest operator <=(ComparableFunction expr, string constant)
        {
            return expr.LTEQ(constant);
        }
        /// <summary>
        /// The int overloads compare against the number's decimal text; for example, 5 becomes "5"
        /// and then follows the string path.
        /// </summary>
        public static ConditionTest operator ==(ComparableFunction expr, int constant)
        {
            return expr.EQ(constant.ToString());
        }
        public static ConditionTest operator !=(ComparableFunction expr, int constant)
        {
            return expr.NEQ(constant.ToString());
        }
        public static ConditionTest operator >(ComparableFunction expr, int constant)
        {
            return expr.GT(constant.ToString());
        }
        public static ConditionTest operator <(ComparableFunction expr, int constant)
        {
            return expr.LT(constant.ToString());
        }
        public static ConditionTest operator >=(ComparableFunction expr, int constant)
        {
            return expr.GTEQ(constant.ToString());
        }
        public static ConditionTest operator <=(ComparableFunction expr, int constant)
        {
            return expr.LTEQ(constant.ToString());
        }

        /// <summary>
        /// Hands out a clone rather than the live condition, because later operator calls on this
        /// instance overwrite Comparator and CompareToValue. Clearing rhsImplicitVar keeps one
        /// comparison's right-hand variable from attaching to the next one.
        /// </summary>
        private ConditionTest NewTest()
        {
            DefineVariableBase rhs = rhsImplicitVar;
            rhsImplicitVar = null;
            return new ConditionTest(IfCondition.Clone(), this.SurfaceImplicitLHSVar(), rhs);
        }

        /// <summary>
        /// Without a shortcut, the left-hand variable is this instance's defined variable, obtained
        /// through the explicit conversion operator.
        /// </summary>
        virtual protected DefineVariableBase SurfaceImplicitLHSVar()
        {
            if (HasLHSShortcut)
                return null;
            else
                return (DefineVariableBase)this;
        }
        virtual protected ConditionTest EQ(string constant)
        {
			// Comparing with null or "" means "variable not set": the Absent comparator is chosen
			// and CompareToValue keeps whatever value it held before.
			if (string.IsNullOrEmpty(constant))
			{
				IfCondition.Comparator = ScriptIfCondition.ComparatorType.Absent;
			}
			else
			{
				IfCondition.Comparator = ScriptIfCondition.ComparatorType.Equals;
				IfCondition.CompareToValue = constant;
			}
			return NewTest();
		}
		virtual protected ConditionTest NEQ(string constant)
		{
			// This mirrors EQ: a not-equal test against null or "" becomes Exists, and
			// CompareToValue is left unchanged.
			if (string.IsNullOrEmpty(constant))
			{
				IfCondition.Comparator = ScriptIfCondition.ComparatorType.Exists;
			}
			else
			{
				IfCondition.Comparator = ScriptIfCondition.ComparatorType.NotEquals;
				IfCondition.CompareToValue = constant;
			}
			return NewTest();
		}
		virtual protected ConditionTest GT(string constant)
		{
			IfCondition.Comparator = ScriptIfCondition.ComparatorType.GreaterThan;
			IfCondition.CompareToValue = constant;
			return NewTest();
		}
		virtual protected ConditionTest LT(string constant)
		{
			IfCondition.Comparator = ScriptIfCondition.ComparatorType.LessThan;
			IfCondition.CompareToValue = constant;
			return NewTest();
		}
		virtual protected ConditionTest GTEQ(string constant)
		{
			IfCondition.Comparator = ScriptIfCondition.ComparatorType.GreaterThanOrEqualTo;
			IfCondition.CompareToValue = constant;
			return NewTest();
		}
		virtual protected ConditionTest LTEQ(string constant)
		{
			IfCondition.Comparator = ScriptIfCondition.ComparatorType.LessThanOrEqualTo;
			IfCondition.CompareToValue = constant;
			return NewTest();
		}

        public override string ToString()
        {
            return IfCondition.ToString(); ;
        }
    }

	public class InstallDirFunction
		: ComparableFunction
	{
		public InstallDirFunction()
		{
			// The condition is keyed on the new variable's own name, so the test inspects the
			// value that DefineAgentInstallDirectoryPath defines. This replaces the condition
			// built by the base constructor.
			DefinedVariable = new DefineAgentInstallDirectoryPath(GetRandomVarName("InstallDir"));
			IfCondition = new IfVariable(DefinedVariable.VariableName, ScriptIfCondition.ComparatorType.Equals, "");
		}
	}

}
