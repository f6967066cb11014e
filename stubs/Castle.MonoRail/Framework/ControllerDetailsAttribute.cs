// Stand-in for Castle MonoRail 2.x: a controller's area (URL folder before the controller name) and name.
using System;

namespace Castle.MonoRail.Framework
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class ControllerDetailsAttribute : Attribute
    {
        public ControllerDetailsAttribute()
        {
        }

        public ControllerDetailsAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public string Area { get; set; }
    }
}
