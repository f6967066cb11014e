// Stand-in for Telerik RadControls classic (Telerik.WebControls): a row of a grid table, with the data object
// it shows.
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public abstract class GridItem : TableRow
    {
        private readonly GridTableView ownerTableView;
        private readonly int itemIndex;
        private readonly object dataItem;

        protected GridItem(GridTableView ownerTableView, int itemIndex, object dataItem)
        {
            this.ownerTableView = ownerTableView;
            this.itemIndex = itemIndex;
            this.dataItem = dataItem;
        }

        public GridTableView OwnerTableView
        {
            get { return ownerTableView; }
        }

        public int ItemIndex
        {
            get { return itemIndex; }
        }

        public object DataItem
        {
            get { return dataItem; }
        }
    }
}
