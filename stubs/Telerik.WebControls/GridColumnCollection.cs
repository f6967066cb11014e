// Stand-in for Telerik RadControls classic (Telerik.WebControls): the columns of a grid table; a column added
// here gets the table as its owner.
using System.Collections.ObjectModel;

namespace Telerik.WebControls
{
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridTableView owner;

        public GridColumnCollection(GridTableView owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
        }
    }
}
