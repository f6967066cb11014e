// Stand-in for Castle MonoRail 2.x: the layouts (Views/layouts/<name>) wrapping a controller's or an action's
// view, outermost first.
using System;

namespace Castle.MonoRail.Framework
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true)]
    public class LayoutAttribute : Attribute
    {
        public LayoutAttribute(params string[] layoutNames)
        {
            LayoutNames = layoutNames;
        }

        public string[] LayoutNames { get; private set; }
    }
}
