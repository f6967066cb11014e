/*
 * Field type names for client-side store fields and grid columns.
 */
using Newtonsoft.Json;

namespace Pridavex.VSA2.Commons.ExtJSHelpers
{
    public enum JSType
    {
        [JsonProperty("string")]
        String,
        Int,
        Date,
        Numeric,
        Boolean
    };
}
