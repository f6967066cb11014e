using System;
using Newtonsoft.Json;

namespace Pridavex.VSA2.Commons.Json
{
    /// <summary>
    /// Writes an enum as its lower-case name and reads it back ignoring case.
    /// </summary>
    public class EnumAsStringToLowerConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.IsEnum;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString().ToLower());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return Enum.Parse(objectType, reader.Value.ToString(), true);
        }
    }
}
