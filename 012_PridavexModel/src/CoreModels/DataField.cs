using System.Collections.Generic;

namespace Pridavex.Model.CoreModels
{
    /// <summary>
    /// One named field of a record: its values (one for a single-valued field) and the message a
    /// failed validation leaves for the dialog to show.
    /// </summary>
    public class DataField
    {
        private readonly string name;

        public List<DataFieldValue> FieldValue = new List<DataFieldValue>();

        public string validationMessage;

        public DataField(string name)
        {
            this.name = name;
            FieldValue.Add(new DataFieldValue());
        }

        public string Name
        {
            get { return name; }
        }
    }
}
