using System;
using System.ComponentModel;

namespace Pridavex.Commons.DynamicScript.IfConditions
{
    /// <summary>
    /// A custom IF condition function is considered "reserved" and will therefore never get
    /// a function number of its own.  Instead, it is reported as a ReservedInternalKServer IF condition.
    /// </summary>
    /// <remarks>
    /// <p>
    /// This class stores the Id of the custom function and its params.
    /// </p>
    /// </remarks>
    public class IfCustomCondition : ScriptIfCondition
    {
        /// <summary>
        /// Ctor.  We will use this when we want to pass a custom extension IF condition to KScript.
        /// </summary>
        /// <param name="customIfFuncId">The Id of the custom extension IF condition.</param>
        /// <param name="ifTest">A <see cref="ComparatorType"/> value used to compare the result of the custom IF condition to the specified value.</param>
        /// <param name="ifParam1">First custom parameter; may be empty.</param>
        /// <param name="ifParam2">Second custom parameter; may be empty.</param>
        /// <param name="ifParam3">Third custom parameter; may be empty.</param>
        /// <exception cref="InvalidEnumArgumentException">If <paramref name="ifTest"/> is ComparatorType.None,
        /// ComparatorType.Exists or ComparatorType.Absent.</exception>
        public IfCustomCondition(int customIfFuncId, ComparatorType ifTest, string ifParam1, string ifParam2, string ifParam3)
        {
            // Only the comparator is validated; the function id and the three parameters are
            // stored as given, so null or empty parameters are accepted here.
            CustomIfCondition = customIfFuncId;
            // Assigning through IfTest rather than Comparator runs the validation below, so
            // construction fails before the object exists if the comparator is None, Exists or
            // Absent.
            IfTest = ifTest;
            IfParam1 = ifParam1;
            IfParam2 = ifParam2;
            IfParam3 = ifParam3;
        }

        /// <summary>
        /// The number of the IF condition function.
        /// </summary>
        public override IfFunctionEnum FunctionNumber
        {
            get
            {
                // Every custom condition reports the same reserved number, so the distinguishing
                // value is CustomIfCondition, not FunctionNumber.
                return IfFunctionEnum.ReservedInternalKServer;
            }
        }

        private ComparatorType IfTest
        {
            get
            {
                return Comparator;
            }
            set
            {
                // Exists and Absent are rejected because a custom check is compared against
                // values, and None because a comparison is required.
                switch (value)
                {
                    case ComparatorType.None:
                    case ComparatorType.Exists:
                    case ComparatorType.Absent:
                        throw new InvalidEnumArgumentException("IfCustomCondition.IfTest cannot accept ComparatorType.None, ComparatorType.Exists, or ComparatorType.Absent!");
                    default:
                        Comparator = value;
                        break;
                }
            }
        }

        private string IfParam1
        {
            get
            {
                return Param1;
            }
            set
            {
                Param1 = value;
            }
        }

        private string IfParam2
        {
            get
            {
                return Param2;
            }
            set
            {
                Param2 = value;
            }
        }

        private string IfParam3
        {
            get
            {
                return Param3;
            }
            set
            {
                Param3 = value;
            }
        }

        /// <summary>
        /// String representation of the current object.
        /// </summary>
        /// <returns>The string representation of the current object.</returns>
        public override string ToString()
        {
            // Null and empty parameters print as N/A, so the text cannot tell an empty string from
            // a null, nor from a parameter literally set to "N/A".
            return string.Format("IfCustomCondition ({0}): {1} '{2}' '{3}' '{4}'",
                                    CustomIfCondition,
                                    ComparatorString(IfTest),
                                    string.IsNullOrEmpty(IfParam1) ? "N/A" : IfParam1,
                                    string.IsNullOrEmpty(IfParam2) ? "N/A" : IfParam2,
                                    string.IsNullOrEmpty(IfParam3) ? "N/A" : IfParam3);
        }
    }
}
