/*
 * Declares what a contributor supplies for a SOURCE type: columnset properties, columnset
 * restrictions and columnset definitions, each exposed as a collection.
 */
using System.Collections.Generic;
using Pridavex.VSA2.Commons.Views;
using Pridavex.VSA2.Model.Context;

namespace Pridavex.VSA2.Web.Controllers.ItemContext
{
    public interface IColumnsetContributor<SOURCE>
    {
        ICollection<ColumnsetProperty<SOURCE>> Properties { get; }
        ICollection<ColumnsetRestriction<SOURCE>> Restrictions { get; }
        ICollection<ColumnsetDefinition> Columnsets { get; }
    }
}
