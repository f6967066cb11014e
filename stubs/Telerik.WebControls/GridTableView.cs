// Stand-in for Telerik RadControls classic (Telerik.WebControls): the table of a grid: its columns, sort
// expressions, and the rows (a header item, then a data item per data object) it builds and binds.
using System.Collections;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public class GridTableView : Table
    {
        private readonly RadGrid ownerGrid;
        private readonly GridColumnCollection columns;
        private readonly GridSortExpressionCollection sortExpressions = new GridSortExpressionCollection();

        public GridTableView(RadGrid ownerGrid)
        {
            this.ownerGrid = ownerGrid;
            columns = new GridColumnCollection(this);
            // Rows are built again from the data on every request.
            EnableViewState = false;
        }

        public RadGrid OwnerGrid
        {
            get { return ownerGrid; }
        }

        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        public GridColumn[] RenderColumns
        {
            get
            {
                GridColumn[] result = new GridColumn[columns.Count];
                columns.CopyTo(result, 0);
                return result;
            }
        }

        public GridSortExpressionCollection SortExpressions
        {
            get { return sortExpressions; }
        }

        internal void CreateItems(IEnumerable data)
        {
            Rows.Clear();
            foreach (GridColumn column in columns)
            {
                column.Initialize();
            }
            AddItem(new GridHeaderItem(this, -1, null));
            if (data == null)
            {
                return;
            }
            int index = 0;
            foreach (object dataItem in data)
            {
                GridDataItem item = new GridDataItem(this, index++, dataItem);
                AddItem(item);
                item.DataBind();
            }
        }

        private void AddItem(GridItem item)
        {
            Rows.Add(item);
            for (int i = 0; i < columns.Count; i++)
            {
                GridTableCell cell = new GridTableCell();
                item.Cells.Add(cell);
                columns[i].InitializeCell(cell, i, item);
            }
        }
    }
}
