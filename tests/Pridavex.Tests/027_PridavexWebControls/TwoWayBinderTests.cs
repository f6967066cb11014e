using System.Web.UI.WebControls;
using Pridavex.Web.Controls;
using Xunit;

namespace Pridavex.Tests.P027
{
    public class TwoWayBinderTests
    {
        public class Owner
        {
            public string Name { get; set; }
        }

        public class Machine
        {
            public string Name { get; set; }
            public Owner Owner { get; set; }
        }

        [Fact]
        public void ExtractFillsANestedFieldWhoseOwnerStartsEmpty()
        {
            var fields = new Panel();
            fields.Controls.Add(new TextBox { ID = "_Name", Text = "pc1" });
            fields.Controls.Add(new TextBox { ID = "_Owner_Name", Text = "ann" });
            var binder = new TwoWayBinder { Container = fields };

            Machine read = binder.Extract<Machine>();
            Assert.Equal("pc1", read.Name);
            Assert.Equal("ann", read.Owner.Name);
        }
    }
}
