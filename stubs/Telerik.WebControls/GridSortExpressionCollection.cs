// Stand-in for Telerik RadControls classic (Telerik.WebControls): the sort expressions of a grid table.
using System.Collections.ObjectModel;

namespace Telerik.WebControls
{
    public class GridSortExpressionCollection : Collection<GridSortExpression>
    {
        public bool ContainsExpression(string fieldName)
        {
            return GetExpression(fieldName) != null;
        }

        public GridSortExpression GetExpression(string fieldName)
        {
            foreach (GridSortExpression expression in this)
            {
                if (expression.FieldName == fieldName)
                {
                    return expression;
                }
            }
            return null;
        }
    }
}
