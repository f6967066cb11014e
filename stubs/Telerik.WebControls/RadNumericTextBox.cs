// Stand-in for Telerik RadControls classic (Telerik.WebControls): the numeric text box; the project only tests for the type.
namespace Telerik.WebControls
{
    public class RadNumericTextBox : RadInputControl
    {
    }
}
