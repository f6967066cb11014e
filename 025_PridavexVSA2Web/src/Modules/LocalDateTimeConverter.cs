using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Pridavex.VSA2.Web.Modules
{
    /// <summary>
    /// Writes the stored (UTC) times as the server's local time, and reads local times back as UTC.
    /// </summary>
    public class LocalDateTimeConverter : JsonConverter
    {
        private const string Format = "yyyy-MM-ddTHH:mm:ss";

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime) || objectType == typeof(DateTime?);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }
            var time = (DateTime)value;
            if (time.Kind != DateTimeKind.Local)
                time = DateTime.SpecifyKind(time, DateTimeKind.Utc).ToLocalTime();
            writer.WriteValue(time.ToString(Format, CultureInfo.InvariantCulture));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            var time = reader.Value is DateTime
                ? (DateTime)reader.Value
                : DateTime.Parse(Convert.ToString(reader.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            return DateTime.SpecifyKind(time, DateTimeKind.Local).ToUniversalTime();
        }
    }
}
