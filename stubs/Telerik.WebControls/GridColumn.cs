// Stand-in for Telerik RadControls classic (Telerik.WebControls): a grid column: the grid asks it to fill
// the cell of each row it draws.
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public abstract class GridColumn
    {
        public GridTableView Owner { get; internal set; }

        public string SortAscImageUrl { get; set; }

        public string SortDescImageUrl { get; set; }

        public bool DesignMode
        {
            get { return Owner != null && Owner.OwnerGrid.Site != null && Owner.OwnerGrid.Site.DesignMode; }
        }

        public virtual bool IsEditable
        {
            get { return false; }
        }

        public abstract GridColumn Clone();

        public virtual void Initialize()
        {
        }

        public virtual void InitializeCell(TableCell cell, int columnIndex, GridItem inItem)
        {
        }
    }
}
