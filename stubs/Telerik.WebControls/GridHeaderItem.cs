// Stand-in for Telerik RadControls classic (Telerik.WebControls): the header row of a grid table.
namespace Telerik.WebControls
{
    public class GridHeaderItem : GridItem
    {
        public GridHeaderItem(GridTableView ownerTableView, int itemIndex, object dataItem)
            : base(ownerTableView, itemIndex, dataItem)
        {
        }
    }
}
