using System;

namespace Pridavex.VSA2.Commons.ExtJSHelpers
{
    /// <summary>
    /// How a DTO property shows as an ExtJS grid column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        public int Width { get; set; }
        public string Header { get; set; }
        public string Tooltip { get; set; }
        public bool Hidden { get; set; }

        /// <summary>
        /// The body of a javascript renderer function for the column.
        /// </summary>
        public string Renderer { get; set; }
    }
}
