/*
 * Turns C# comparison operators on fluent expressions into ConditionTest objects, comparing an
 * expression with a string or int constant or with another expression. Each instance owns one
 * mutable if-condition. Every comparison overwrites its comparator and compare-to value, then
 * NewTest snapshots a clone together with the left-hand variable definition to surface and any
 * right-hand definition queued by RegisterVar. Comparing two expressions swaps the right one for
 * its "#name#" reference and queues its definition. rhsImplicitVar is shared between RegisterVar
 * and NewTest, so a registration must be followed by its comparison before another one starts.
 */
using System;
using Pridavex.VSA2.ScriptBuilding.Actions;
using Pridavex.VSA2.ScriptBuilding.IfConditions;
using System.Web.UI;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public abstract class ComparableFunction
    {
        /// <summary>
        /// Shared by all instances, so every generated name comes from one random sequence.
        /// </summary>
        protected static Random randomizer = new Random();

        // LHS always implicit (Except InstallDir(), which needs to surface as 2 statements)
        private AgentProcedureIfCondition ifCondition;
        // RHS ALWAYS explicit, but if RHS is a shortcut, do not surface its code.
        private DefineVariableBaseAction rhsImplicitVar = null; 

        /// <summary>
        /// Returned by the explicit conversion to DefineVariableBaseAction. The base constructor
        /// leaves it null, and only subclasses set it through DefinedVariable.
        /// </summary>
        private DefineVariableBaseAction definedVariable;

        /// <summary>
        /// When true, SurfaceImplicitLHSVar returns null, so tests carry no left-hand definition.
        /// </summary>
        public virtual bool HasLHSShortcut
        {
            get
            {
                return false;
            }
        }

        protected string GetRandomVarName(string key)
        {
            // Next's upper bound is exclusive, so the suffix always has nine digits (100000000 to
            // 999999998). Example: key "SQL." gives "SQL..123456789", with the key's own dot plus
            // the added one. Nothing checks that names are unique.
            return key + "." + randomizer.Next(100000000, 999999999); // Can't start with a leading zero
        }


        public ComparableFunction()
        {
            // Starts as an Equals test against "" on a fresh random variable; each comparison
            // overwrites the comparator and value.
            IfCondition = new IfVariableCondition(GetRandomVarName("SQL."), AgentProcedureIfCondition.ComparatorType.Equals, "");
        }

        protected Pridavex.VSA2.ScriptBuilding.IfConditions.AgentProcedureIfCondition IfCondition
        {
            get { return ifCondition; }
            set { ifCondition = value; }
        }

        protected Pridavex.VSA2.ScriptBuilding.Actions.DefineVariableBaseAction DefinedVariable
        {
            get { return definedVariable; }
            set { definedVariable = value; }
        }

        /// <summary>
        /// Yields definedVariable as is, which may be null.
        /// </summary>
        public static explicit operator Pridavex.VSA2.ScriptBuilding.Actions.DefineVariableBaseAction(ComparableFunction regF)
        {
            return regF.definedVariable;
        }

        public static explicit operator AgentProcedureIfCondition(ComparableFunction regF)
        {
            return regF.ifCondition;
        }

        /// <summary>
        /// VarFunction operands are only referenced; their definition is not queued as rhs.
        /// Example: VariableName "x" returns "#x#".
        /// </summary>
        public string RegisterVar(ComparableFunction expr)
        {
            // All variables are convertible to DefineVariableBaseAction
            DefineVariableBaseAction v = (DefineVariableBaseAction)expr;
            if (!(expr is VarFunction)) rhsImplicitVar = v;
            return "#" + v.VariableName + "#";
        }

        /// <summary>
        /// Yields a ConditionTest rather than a bool. The left condition is compared with the right
        /// operand's "#name#" reference, and NewTest attaches the queued right-hand definition.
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

        public static ConditionTest operator < (ComparableFunction expr, ComparableFunction expr2)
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
        /// Unlike the other comparisons, this passes a null rhs and leaves rhsImplicitVar alone, so
        /// a pending registration stays queued for the next NewTest.
        /// </summary>
        public ConditionTest Contains(string constant)
        {
            ifCondition.Comparator = AgentProcedureIfCondition.ComparatorType.Contains;
            ifCondition.CompareToValue = constant;
            return new ConditionTest(ifCondition.Clone(), SurfaceImplicitLHSVar(), null);
        }

        /// <summary>
        /// Clone matters because IfCondition is reused: without it, the next comparison would
        /// change tests already handed out. Clearing rhsImplicitVar attaches each registered
        /// definition to one test only.
        /// </summary>
        private ConditionTest NewTest()
        {
            DefineVariableBaseAction rhs = rhsImplicitVar;
            rhsImplicitVar = null;
            return new ConditionTest(IfCondition.Clone(), SurfaceImplicitLHSVar(), rhs);
        }


        /// <summary>
        /// A null or empty string reaches EQ or NEQ and becomes an Absent or Exists test.
        /// </summary>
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
        /// The int is compared as text: expr == 5 becomes EQ("5").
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

        protected virtual DefineVariableBaseAction SurfaceImplicitLHSVar()
        {
            // The cast goes through the explicit operator, so the result is definedVariable.
            return HasLHSShortcut ? null : (DefineVariableBaseAction)this; // If need to surface the lhs, return it.
        }

        protected virtual ConditionTest EQ(string constant)
        {
            if (string.IsNullOrEmpty(constant))
            {
                // Example: expr == "" becomes Absent. CompareToValue is left at whatever an
                // earlier comparison set.
                IfCondition.Comparator = AgentProcedureIfCondition.ComparatorType.Absent;
            }
            else
            {
                IfCondition.Comparator = AgentProcedureIfCondition.ComparatorType.Equals;
                IfCondition.CompareToValue = constant;
            }
            return NewTest();
        }

        protected virtual ConditionTest NEQ(string constant)
        {
            if (string.IsNullOrEmpty(constant))
            {
                // An empty or null constant turns "not equal" into an Exists test.
                IfCondition.Comparator = AgentProcedureIfCondition.ComparatorType.Exists;
            }
            else
            {
                IfCondition.Comparator = AgentProcedureIfCondition.ComparatorType.NotEquals;
                IfCondition.CompareToValue = constant;
            }
            return NewTest();
        }

        protected virtual ConditionTest GT(string constant)
        {
            // The ordering comparisons pass the constant through unchanged, null included.
            IfCondition.Comparator = AgentProcedureIfCondition.ComparatorType.GreaterThan;
            IfCondition.CompareToValue = constant;
            return NewTest();
        }

        protected virtual ConditionTest LT(string constant)
        {
            IfCondition.Comparator = AgentProcedureIfCondition.ComparatorType.LessThan;
            IfCondition.CompareToValue = constant;
            return NewTest();
        }

        protected virtual ConditionTest GTEQ(string constant)
        {
            IfCondition.Comparator = AgentProcedureIfCondition.ComparatorType.GreaterThanOrEqualTo;
            IfCondition.CompareToValue = constant;
            return NewTest();
        }

        protected virtual ConditionTest LTEQ(string constant)
        {
            IfCondition.Comparator = AgentProcedureIfCondition.ComparatorType.LessThanOrEqualTo;
            IfCondition.CompareToValue = constant;
            return NewTest();
        }

        /// <summary>
        /// Shows the shared condition as last mutated, not any cloned test.
        /// </summary>
        public override string ToString()
        {
            return IfCondition.ToString();
        }


    }
}
