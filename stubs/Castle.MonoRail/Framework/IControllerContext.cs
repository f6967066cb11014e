// Stand-in for Castle MonoRail 2.x: what one request asked of one controller, and what it chose to render.
using System.Collections;

namespace Castle.MonoRail.Framework
{
    public interface IControllerContext
    {
        string Name { get; }
        string AreaName { get; }
        string Action { get; }
        ControllerDescriptor ControllerDescriptor { get; }
        IDictionary PropertyBag { get; }

        /// <summary>View path below the Views folder, without extension; null renders no view.</summary>
        string SelectedViewName { get; set; }

        /// <summary>Layouts below Views/layouts, outermost first; null or empty renders none.</summary>
        string[] LayoutNames { get; set; }
    }
}
