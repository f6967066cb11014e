// Stand-in for Rhino.ServiceBus: writes messages as plain XML, one element per public property, each element naming its type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Castle.MicroKernel;
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus.Serializers
{
    public class XmlMessageSerializer : IMessageSerializer
    {
        private readonly IReflection reflection;
        private readonly IKernel kernel;

        public XmlMessageSerializer(IReflection reflection, IKernel kernel)
        {
            this.reflection = reflection;
            this.kernel = kernel;
        }

        public void Serialize(object[] messages, Stream message)
        {
            var root = new XElement("messages", messages.Select(m => ToElement("message", m)));
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (var writer = XmlWriter.Create(message, settings))
                root.WriteTo(writer);
        }

        public object[] Deserialize(Stream message)
        {
            var root = XElement.Load(message);
            return root.Elements("message").Select(FromElement).ToArray();
        }

        private XElement ToElement(string name, object value)
        {
            var element = new XElement(name);
            if (value == null)
            {
                element.SetAttributeValue("null", "true");
                return element;
            }
            var type = value.GetType();
            element.SetAttributeValue("type", reflection.GetTypeName(type));
            if (IsValue(type))
                element.Value = ToText(value);
            else if (value is IDictionary)
                foreach (DictionaryEntry entry in (IDictionary)value)
                    element.Add(new XElement("entry", ToElement("key", entry.Key), ToElement("value", entry.Value)));
            else if (value is IEnumerable)
                foreach (var item in (IEnumerable)value)
                    element.Add(ToElement("item", item));
            else
                foreach (var property in Properties(type))
                    element.Add(ToElement(property.Name, property.GetValue(value, null)));
            return element;
        }

        private object FromElement(XElement element)
        {
            if ((string)element.Attribute("null") == "true")
                return null;
            var typeName = (string)element.Attribute("type");
            var type = reflection.GetType(typeName);
            if (type == null)
                throw new SerializationException("Cannot find the message type " + typeName);
            if (IsValue(type))
                return FromText(type, element.Value);
            if (type.IsArray)
            {
                var items = element.Elements("item").Select(FromElement).ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                Array.Copy(items, array, items.Length);
                return array;
            }
            var instance = Activator.CreateInstance(type, true);
            if (instance is IDictionary)
                foreach (var entry in element.Elements("entry"))
                    ((IDictionary)instance)[FromElement(entry.Element("key"))] = FromElement(entry.Element("value"));
            else if (instance is IEnumerable)
            {
                var add = type.GetMethods().First(m => m.Name == "Add" && m.GetParameters().Length == 1);
                foreach (var item in element.Elements("item"))
                    add.Invoke(instance, new[] { FromElement(item) });
            }
            else
                foreach (var child in element.Elements())
                {
                    var property = type.GetProperty(child.Name.LocalName, BindingFlags.Public | BindingFlags.Instance);
                    if (property != null && property.CanWrite)
                        property.SetValue(instance, FromElement(child), null);
                }
            return instance;
        }

        private static IEnumerable<PropertyInfo> Properties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
        }

        private static bool IsValue(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan)
                || type == typeof(Guid) || type == typeof(Uri) || type == typeof(byte[]);
        }

        private static string ToText(object value)
        {
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            if (value is DateTimeOffset)
                return XmlConvert.ToString((DateTimeOffset)value);
            if (value is TimeSpan)
                return XmlConvert.ToString((TimeSpan)value);
            if (value is byte[])
                return Convert.ToBase64String((byte[])value);
            if (value is IFormattable)
                return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            return value.ToString();
        }

        private static object FromText(Type type, string text)
        {
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(DateTime))
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            if (type == typeof(DateTimeOffset))
                return XmlConvert.ToDateTimeOffset(text);
            if (type == typeof(TimeSpan))
                return XmlConvert.ToTimeSpan(text);
            if (type == typeof(Guid))
                return new Guid(text);
            if (type == typeof(Uri))
                return new Uri(text);
            if (type == typeof(byte[]))
                return Convert.FromBase64String(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
