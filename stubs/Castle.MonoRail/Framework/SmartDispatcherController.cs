// Stand-in for Castle MonoRail 2.x: binds action parameters from the request values of the same name: simple
// types, enums, nullables and arrays of them (a repeated name); [JSONBinder] parameters are read as JSON.
// A value the request lacks binds as null or the type's default.
using System;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;

namespace Castle.MonoRail.Framework
{
    public abstract class SmartDispatcherController : Controller
    {
        protected override object[] BuildMethodArguments(ParameterInfo[] parameters)
        {
            var arguments = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                var json = (JSONBinderAttribute)Attribute.GetCustomAttribute(parameter, typeof(JSONBinderAttribute));
                if (json != null)
                {
                    var text = Params[json.EntryPath ?? parameter.Name];
                    arguments[i] = string.IsNullOrEmpty(text)
                        ? DefaultOf(parameter.ParameterType)
                        : JsonConvert.DeserializeObject(text, parameter.ParameterType);
                }
                else
                {
                    arguments[i] = Bind(Params.GetValues(parameter.Name), parameter.ParameterType);
                }
            }
            return arguments;
        }

        private static object Bind(string[] values, Type type)
        {
            if (values == null || values.Length == 0)
                return DefaultOf(type);
            if (type.IsArray)
            {
                var elementType = type.GetElementType();
                var array = Array.CreateInstance(elementType, values.Length);
                for (var i = 0; i < values.Length; i++)
                    array.SetValue(Convert(values[i], elementType), i);
                return array;
            }
            return Convert(values[0], type);
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(string))
                return value;
            var underlying = Nullable.GetUnderlyingType(type);
            if (string.IsNullOrEmpty(value))
                return DefaultOf(type);
            if (underlying != null)
                type = underlying;
            if (type == typeof(bool))
                return value == "1" || value.Equals("on", StringComparison.OrdinalIgnoreCase)
                       || value.Split(',')[0].Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
            if (type.IsEnum)
                return Enum.Parse(type, value, true);
            if (type == typeof(DateTime))
                return DateTime.Parse(value, CultureInfo.InvariantCulture);
            if (type == typeof(Guid))
                return new Guid(value);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static object DefaultOf(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
