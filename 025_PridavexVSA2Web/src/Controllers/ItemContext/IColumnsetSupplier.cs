/*
 * Declares a supplier that names an item context and returns the columnset DTOs for that context.
 */
using System.Collections.Generic;
using Pridavex.VSA2.Commons.Views;

namespace Pridavex.VSA2.Web.Controllers.ItemContext
{
    public interface IColumnsetSupplier
    {
        string ItemContext { get; }
        ICollection<ColumnsetDTO> GetViewsForItemContext();
    }
}
