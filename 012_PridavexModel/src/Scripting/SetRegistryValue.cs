/*
 * Describes a script action that writes one registry value. It keeps the key in Param1, the value
 * as text in Param2 and the type name in Param3. The string constructor marks the value REG_SZ.
 * The int constructor stores the number as text, for example 5 becomes "5", and marks it
 * REG_DWORD.
 */
using System;

namespace Pridavex.Model.Scripting
{
    public class SetRegistryValue : ScriptAction
    {
        public enum ValueTypeEnum { REG_SZ, REG_DWORD };
        public SetRegistryValue() { }
        public SetRegistryValue(string regKey, string value, ValueTypeEnum valueType) : this()
        {
            RegKey = regKey;
            Value = value;
            ValueType = valueType;

        }

        public SetRegistryValue(string regKey, string value) : this(regKey, value, ValueTypeEnum.REG_SZ) { }
        public SetRegistryValue(string regKey, int value) : this(regKey, value.ToString(), ValueTypeEnum.REG_DWORD) { }

        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.SetRegistryValue; }
        }

        public virtual string RegKey
        {
            get { return Param1; }
            set { Param1 = value;}
        }

        public virtual string Value
        {
            get { return Param2; }
            set { Param2 = value;}
        }

        public virtual ValueTypeEnum ValueType
        {
            // Only the exact text "REG_DWORD" maps to REG_DWORD, and null or any other text reads
            // as REG_SZ. The setter writes the enum name, so the two round-trip.
            get { switch (Param3)
                    {
                        case "REG_DWORD":
                            return ValueTypeEnum.REG_DWORD;
                        default:
                            return ValueTypeEnum.REG_SZ;
                    } }
            set { Param3 = value.ToString();}
        }

        public override string ToString()
        {
            return string.Format("Set Registry value '{0}' = '{1}' of type '{2}'", RegKey, Value, ValueType);
        }

    }

}
