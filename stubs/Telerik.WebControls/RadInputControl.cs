// Stand-in for Telerik RadControls classic (Telerik.WebControls): the input controls' base; the project only tests for the type.
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public class RadInputControl : WebControl
    {
    }
}
