/*
 * Attribute carrying a column's category, header, width in characters and tooltip. Width defaults
 * to 25, the same default ColumnsetProperty's constructor uses, and every property can be assigned
 * in the attribute's named arguments.
 */
using System;

namespace Pridavex.VSA2.Commons.Views
{
    public class ColumnsetPropertyAttribute : Attribute
    {
        private string category;
        private string header;
        private int length;
        private string description;

        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        public string Header
        {
            get { return header; }
            set { header = value; }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public ColumnsetPropertyAttribute()
        {
            Length = 25;
        }
    }
}
