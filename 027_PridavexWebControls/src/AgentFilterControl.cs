/*
 * Exposes a filter settings object and its row paging and group values to page markup. The Filter
 * property falls back to VSAContext.Filter until one is assigned. StartRowIndex, MaximumRows and
 * GroupName all read through that property.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Pridavex.Model.Session;


namespace Pridavex.Web.Controls
{
    [ToolboxData("<{0}:AgentFilterControl runat=server></{0}:AgentFilterControl>")]
    public class AgentFilterControl : Control
    {
        SessionFilterSettings filter;
        public SessionFilterSettings Filter
        {
            get
            {
                // Assigning null brings back the fallback, so this getter only returns null if
                // VSAContext.Filter does.
                if (filter == null) return VSAContext.Filter;
                else return filter;
            }
            set { filter = value; }
        }

        public int StartRowIndex
        {
            get { return Filter.StartRowIndex; }
        }

        public int MaximumRows
        {
            get { return Filter.MaximumRows; }
        }

        public string GroupName
        {
            get { return Filter.GroupName; }
        }


    }
}
