using Newtonsoft.Json;

namespace Pridavex.VSA2.Commons.ExtJSHelpers
{
    /// <summary>
    /// An ExtJS grid column definition.
    /// </summary>
    public class GridColumn
    {
        [JsonProperty("header")]
        public string Header { get; set; }

        [JsonProperty("dataIndex")]
        public string DataIndex { get; set; }

        [JsonProperty("sortable")]
        public bool Sortable { get; set; }

        [JsonProperty("tooltip")]
        public string Tooltip { get; set; }

        [JsonProperty("width")]
        public int Width { get; set; }

        [JsonProperty("xtype")]
        public string Xtype { get; set; }

        public static string GetXtype(JSType type)
        {
            switch (type)
            {
                case JSType.Int:
                case JSType.Numeric:
                    return "numbercolumn";
                case JSType.Date:
                    return "datecolumn";
                case JSType.Boolean:
                    return "booleancolumn";
                default:
                    return "gridcolumn";
            }
        }
    }
}
