using System;
using System.Text;

namespace Pridavex.VSA2.Commons.ExtJSHelpers
{
    public static class JsonFieldMetadata
    {
        /// <summary>
        /// "LastSeenDate" becomes "Last Seen Date".
        /// </summary>
        public static string FromCamelCase(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            var header = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]))))
                    header.Append(' ');
                header.Append(i == 0 ? char.ToUpper(name[i]) : name[i]);
            }
            return header.ToString();
        }

        /// <summary>
        /// The ExtJS field type for a .NET type; with unwrapNullable, int? counts as int.
        /// </summary>
        public static JSType ToJavascriptType(Type type, bool unwrapNullable)
        {
            if (unwrapNullable && Nullable.GetUnderlyingType(type) != null)
                type = Nullable.GetUnderlyingType(type);
            if (type.IsEnum)
                return JSType.String;

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return JSType.Int;
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return JSType.Numeric;
                case TypeCode.DateTime:
                    return JSType.Date;
                case TypeCode.Boolean:
                    return JSType.Boolean;
                default:
                    return JSType.String;
            }
        }
    }
}
