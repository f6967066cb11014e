// Stand-in for Telerik RadControls classic (Telerik.WebControls): a cell of a grid row.
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public class GridTableCell : TableCell
    {
    }
}
