using System.Collections.Generic;

namespace Pridavex.VSA2.Model.Context
{
    /// <summary>
    /// A named view of an item context: the columnset properties it shows, in order.
    /// </summary>
    public class ColumnsetDefinition
    {
        public ColumnsetDefinition()
        {
            PropertyNames = new List<string>();
        }

        public virtual long Id { get; set; }
        public virtual string Name { get; set; }
        public virtual IList<string> PropertyNames { get; set; }
    }
}
