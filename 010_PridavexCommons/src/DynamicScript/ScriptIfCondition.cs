namespace Pridavex.Commons.DynamicScript
{
    /// <summary>
    /// Base of an IF condition of a dynamic script: a function number, up to three parameters and a
    /// comparison against CompareToValue.
    /// </summary>
    public abstract class ScriptIfCondition
    {
        private string _Param1 = "";
        private string _Param2 = "";
        private string _Param3 = "";
        private ComparatorType _Comparator = ComparatorType.None;
        private string _CompareToValue = "";
        private int _CustomIfCondition = 0;

        public abstract IfFunctionEnum FunctionNumber { get; }

        public virtual ComparatorType Comparator
        {
            get { return _Comparator; }
            set { _Comparator = value; }
        }

        public virtual string CompareToValue
        {
            get { return _CompareToValue; }
            set { _CompareToValue = value; }
        }

        /// <summary>
        /// Identifies a custom IF function; only conditions reported as ReservedInternalKServer set
        /// it.
        /// </summary>
        public virtual int CustomIfCondition
        {
            get { return _CustomIfCondition; }
            set { _CustomIfCondition = value; }
        }

        protected virtual string Param1
        {
            get { return _Param1; }
            set { _Param1 = value; }
        }

        protected virtual string Param2
        {
            get { return _Param2; }
            set { _Param2 = value; }
        }

        protected virtual string Param3
        {
            get { return _Param3; }
            set { _Param3 = value; }
        }

        public static string ComparatorString(ComparatorType comparator)
        {
            switch (comparator)
            {
                case ComparatorType.Equals:
                    return "==";
                case ComparatorType.Exists:
                    return "Exists";
                case ComparatorType.Absent:
                    return "Doesn't Exist";
                case ComparatorType.NotEquals:
                    return "<>";
                case ComparatorType.GreaterThan:
                    return ">";
                case ComparatorType.GreaterThanOrEqualTo:
                    return ">=";
                case ComparatorType.LessThan:
                    return "<";
                case ComparatorType.LessThanOrEqualTo:
                    return "<=";
                case ComparatorType.Contains:
                    return "Contains";
                case ComparatorType.NotContains:
                    return "Doesn't Contain";
                case ComparatorType.BeginsWith:
                    return "Begins With";
                case ComparatorType.EndsWith:
                    return "Ends With";
                default:
                    return "N/A";
            }
        }

        public abstract override string ToString();
    }
}
