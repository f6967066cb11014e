using Newtonsoft.Json;

namespace Pridavex.VSA2.Commons.ExtJSHelpers
{
    /// <summary>
    /// A field of an ExtJS data store.
    /// </summary>
    public class JsonField
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        [JsonConverter(typeof(Json.EnumAsStringToLowerConverter))]
        public JSType Type { get; set; }
    }
}
