using System;
using System.Collections.Generic;
using System.Globalization;

namespace Pridavex.Model.CoreModels
{
    /// <summary>
    /// The named fields a dialog edits, each value held as text.
    /// </summary>
    public class DataRecord
    {
        private readonly List<DataField> fields = new List<DataField>();

        /// <summary>
        /// Sets the field's value, adding the field when the record lacks it.
        /// </summary>
        public void Add(string name, string value)
        {
            GetDataField(name).FieldValue[0].value = value;
        }

        public T Find<T>(string name) where T : DataField
        {
            return fields.Find(f => f.Name == name) as T;
        }

        /// <summary>
        /// The named field; a missing one is added with an empty value.
        /// </summary>
        public DataField GetDataField(string name)
        {
            DataField field = Find<DataField>(name);
            if (field == null)
            {
                field = new DataField(name);
                fields.Add(field);
            }
            return field;
        }

        public int GetIntField(string name)
        {
            return Int32.Parse(GetDataField(name).FieldValue[0].value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The field read as written by DateTime.ToPridavexStringValue(); DateTime.MinValue when empty.
        /// </summary>
        public DateTime GetDateTimeField(string name)
        {
            string value = GetDataField(name).FieldValue[0].value;
            return String.IsNullOrEmpty(value) ? DateTime.MinValue : DateTime.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
