using System.IO;
using KInstallNet.Common;
using Xunit;

namespace Pridavex.Tests.P030
{
    public class XMLHelperTests
    {
        [Fact]
        public void GetXmlValueGivesTheFirstMatchOrEmpty()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<configuration><appSettings><add key='Port' value='8080'/><add key='Port' value='9'/></appSettings></configuration>");
            try
            {
                var helper = new XMLHelper(file);
                Assert.Equal("8080", helper.GetXmlValue("appSettings/add[@key='Port']/@value"));
                Assert.Equal(string.Empty, helper.GetXmlValue("appSettings/add[@key='Host']/@value"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
