using System.Linq;
using System.Xml.Linq;
using Castle.Core.Configuration;
using Castle.Core.Resource;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;

namespace Pridavex.VSA2.Commons.IoCHelpers
{
    /// <summary>
    /// A container configured from a Windsor XML file. Facility sections written the old way
    /// (<c>&lt;facility id="..."&gt;</c> without a type) are filed under their id, where
    /// <c>AddFacility(id, facility)</c> looks for them.
    /// </summary>
    public class StrictContainer : WindsorContainer
    {
        public StrictContainer(string configFile)
            : this(XDocument.Load(configFile))
        {
        }

        private StrictContainer(XDocument xml)
            : base(new XmlInterpreter(new StaticContentResource(WithoutIdFacilities(xml).ToString())))
        {
            foreach (var facility in IdFacilities(xml))
                Kernel.ConfigurationStore.AddFacilityConfiguration((string)facility.Attribute("id"), ToConfiguration(facility));
        }

        private static XElement[] IdFacilities(XDocument xml)
        {
            return xml.Descendants("facility")
                .Where(x => x.Attribute("id") != null && x.Attribute("type") == null)
                .ToArray();
        }

        private static XDocument WithoutIdFacilities(XDocument xml)
        {
            var copy = new XDocument(xml);
            foreach (var facility in IdFacilities(copy))
                facility.Remove();
            return copy;
        }

        private static IConfiguration ToConfiguration(XElement element)
        {
            var configuration = new MutableConfiguration(element.Name.LocalName, element.HasElements ? null : element.Value);
            foreach (var attribute in element.Attributes())
                configuration.Attributes.Add(attribute.Name.LocalName, attribute.Value);
            foreach (var child in element.Elements())
                configuration.Children.Add(ToConfiguration(child));
            return configuration;
        }
    }
}
