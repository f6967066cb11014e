// Stand-in for Telerik RadControls classic (Telerik.WebControls): the row of one data object of a grid table.
namespace Telerik.WebControls
{
    public class GridDataItem : GridItem
    {
        public GridDataItem(GridTableView ownerTableView, int itemIndex, object dataItem)
            : base(ownerTableView, itemIndex, dataItem)
        {
        }
    }
}
