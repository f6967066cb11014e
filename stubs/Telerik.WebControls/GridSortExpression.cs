// Stand-in for Telerik RadControls classic (Telerik.WebControls): a field a grid table is sorted by.
namespace Telerik.WebControls
{
    public class GridSortExpression
    {
        public string FieldName { get; set; }

        public GridSortOrder SortOrder { get; set; }
    }
}
