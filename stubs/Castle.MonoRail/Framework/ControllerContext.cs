// Stand-in for Castle MonoRail 2.x: the plain IControllerContext.
using System;
using System.Collections;

namespace Castle.MonoRail.Framework
{
    public class ControllerContext : IControllerContext
    {
        private readonly IDictionary propertyBag = new Hashtable(StringComparer.OrdinalIgnoreCase);

        public ControllerContext(string name, string areaName, string action, ControllerDescriptor controllerDescriptor)
        {
            Name = name;
            AreaName = areaName ?? string.Empty;
            Action = action;
            ControllerDescriptor = controllerDescriptor;
        }

        public string Name { get; private set; }
        public string AreaName { get; private set; }
        public string Action { get; private set; }
        public ControllerDescriptor ControllerDescriptor { get; private set; }
        public IDictionary PropertyBag { get { return propertyBag; } }
        public string SelectedViewName { get; set; }
        public string[] LayoutNames { get; set; }
    }
}
