using System;
using System.ComponentModel;

namespace Pridavex.Commons.DynamicScript.IfConditions
{
    /// <summary>
    /// Constant structured version of 'IfTest64bitRegistryKey' IF condition function
    /// </summary>
    public class IfTest64bitRegistryKey : ScriptIfCondition
    {
        /// <summary>
        /// Ctor.  We will use this when we want to pass an IF condition to KScript to use.
        /// </summary>
        /// <param name="registryKey">A valid registry key including a registry hive (i.e., HKLM, HKCU, HKCR, HKEY, HKCC, HKU)
        /// and the full path to the key; may not be empty.</param>
        /// <param name="ifTest">A <see cref="ComparatorType"/> value that can be either Exists or Absent.</param>
        /// <exception cref="ArgumentException">If <paramref name="registryKey"/> is null or empty.</exception>
        /// <exception cref="InvalidEnumArgumentException">If <paramref name="ifTest"/> is set to anything other than
        /// ComparatorType.Exists or ComparatorType.Absent.</exception>
        public IfTest64bitRegistryKey(string registryKey, ComparatorType ifTest)
        {
            // Null is mapped to empty so the setter's Length check throws ArgumentException for
            // both null and empty instead of a NullReferenceException for null.
            RegistryKey = string.IsNullOrEmpty(registryKey) ? string.Empty : registryKey;
            IfTest = ifTest;
            // Key tests compare nothing, so the comparison value is always cleared to empty.
            CompareToValue = string.Empty;
        }

        /// <summary>
        /// The number of the IF condition function.
        /// </summary>
        public override IfFunctionEnum FunctionNumber
        {
            get
            {
                return IfFunctionEnum.Test64bitRegistryKey;
            }
        }

        private string RegistryKey
        {
            get
            {
                return Param1;
            }
            set
            {
                // Only emptiness is checked; a key without a hive or path still passes, and any
                // validity beyond this is not enforced here.
                if (value.Length == 0)
                {
                    throw new ArgumentException("IfTest64bitRegistryKey.Param1 cannot be null or empty!");
                }
                Param1 = value;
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
                // Whitelist rather than blacklist: any comparator added to ComparatorType later is
                // rejected until listed here.
                switch (value)
                {
                    case ComparatorType.Exists:
                    case ComparatorType.Absent:
                        Comparator = value;
                        break;

                    default:
                        throw new InvalidEnumArgumentException("IfTest64bitRegistryKey.Comparator can only accept ComparatorType.Exists or ComparatorType.Absent!");
                }
            }
        }

        /// <summary>
        /// String representation of the current object.
        /// </summary>
        /// <returns>The string representation of the current object.</returns>
        public override string ToString()
        {
            // With the comparator last, the text reads as a sentence, for example a key followed
            // by the ComparatorString of Exists.
            return string.Format("Test 64-bit Registry Key: '{0}' {1}",
                                    RegistryKey, ComparatorString(IfTest));
        }
    }
}
