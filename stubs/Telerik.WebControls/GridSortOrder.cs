// Stand-in for Telerik RadControls classic (Telerik.WebControls): the order of a grid sort expression.
namespace Telerik.WebControls
{
    public enum GridSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
