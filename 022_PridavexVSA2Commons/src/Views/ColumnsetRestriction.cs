using System;
using System.Linq.Expressions;

namespace Pridavex.VSA2.Commons.Views
{
    /// <summary>
    /// A named filter a columnset can apply to its items.
    /// </summary>
    public class ColumnsetRestriction<SOURCE>
    {
        public string Name { get; set; }
        public Expression<Func<SOURCE, bool>> Restriction { get; set; }
    }
}
