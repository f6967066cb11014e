/*
 * Carries a column's name, category, header, width in characters, tooltip and client field type,
 * with no mapping expressions or behavior. Unlike ColumnsetProperty, Header here has no fallback
 * to Name and Length has no default beyond zero. Type is written as lowercase text by the same
 * converter ColumnsetProperty uses.
 */
using System;
using Pridavex.VSA2.Commons.ExtJSHelpers;
using Newtonsoft.Json;

namespace Pridavex.VSA2.Commons.Views
{
    public class ColumnsetPropertyDTO
    {
        private string name;
        public string Name { get { return name; } set { name = value; } }
        private string category;
        public string Category { get { return category; } set { category = value; } }
        private string header;
        public string Header { get { return header; } set { header = value; } }
        private int length;
        /// <summary>
        /// Length in chars of the given column widget
        /// </summary>
        public int Length { get { return length; } set { length = value; } }
        private string description;
        /// <summary>
        /// Tooltip to be displayed on this column
        /// </summary>
        public string Description { get { return description; } set { description = value; } }
        private JSType type;
        [JsonConverter(typeof(Json.EnumAsStringToLowerConverter))]
        public JSType Type { get { return type; } set { type = value; } }
    }
}
