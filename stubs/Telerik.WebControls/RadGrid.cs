// Stand-in for Telerik RadControls classic (Telerik.WebControls): the grid. It draws one header row and one row per
// item of DataSource (asking NeedDataSource for it again on postback), sorted by its sort expression, and
// takes the "Sort" command its header links send (none, ascending, descending in turn).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer
    {
        private readonly GridTableView masterTableView;
        private bool bound;

        public event EventHandler NeedDataSource;

        public RadGrid()
        {
            masterTableView = new GridTableView(this);
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView
        {
            get { return masterTableView; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns
        {
            get { return masterTableView.Columns; }
        }

        public object DataSource { get; set; }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Controls.Add(masterTableView);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page != null && Page.IsPostBack && !bound)
            {
                Rebind();
            }
        }

        public void Rebind()
        {
            if (NeedDataSource != null)
            {
                NeedDataSource(this, EventArgs.Empty);
            }
            DataBind();
        }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            masterTableView.CreateItems(Sorted(DataSource as IEnumerable));
            bound = true;
        }

        private IEnumerable Sorted(IEnumerable data)
        {
            if (data == null || masterTableView.SortExpressions.Count == 0)
            {
                return data;
            }
            GridSortExpression expression = masterTableView.SortExpressions[0];
            if (expression.SortOrder == GridSortOrder.None)
            {
                return data;
            }
            Func<object, object> key = item => DataBinder.Eval(item, expression.FieldName);
            List<object> items = data.Cast<object>().ToList();
            return expression.SortOrder == GridSortOrder.Ascending
                ? items.OrderBy(key, Comparer<object>.Default).ToList()
                : items.OrderByDescending(key, Comparer<object>.Default).ToList();
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs command = args as CommandEventArgs;
            if (command == null || command.CommandName != "Sort")
            {
                return base.OnBubbleEvent(source, args);
            }
            string field = (string) command.CommandArgument;
            GridSortExpressionCollection expressions = masterTableView.SortExpressions;
            GridSortOrder order = expressions.ContainsExpression(field) ? expressions.GetExpression(field).SortOrder : GridSortOrder.None;
            expressions.Clear();
            if (order != GridSortOrder.Descending)
            {
                GridSortExpression expression = new GridSortExpression();
                expression.FieldName = field;
                expression.SortOrder = order == GridSortOrder.None ? GridSortOrder.Ascending : GridSortOrder.Descending;
                expressions.Add(expression);
            }
            Rebind();
            return true;
        }

        protected override object SaveViewState()
        {
            List<string> sort = masterTableView.SortExpressions.Select(x => x.FieldName + "|" + x.SortOrder).ToList();
            return new Pair(base.SaveViewState(), sort.ToArray());
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair) savedState;
            base.LoadViewState(state.First);
            foreach (string sort in (string[]) state.Second)
            {
                string[] parts = sort.Split('|');
                GridSortExpression expression = new GridSortExpression();
                expression.FieldName = parts[0];
                expression.SortOrder = (GridSortOrder) Enum.Parse(typeof(GridSortOrder), parts[1]);
                masterTableView.SortExpressions.Add(expression);
            }
        }
    }
}
