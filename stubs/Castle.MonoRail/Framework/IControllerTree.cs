// Stand-in for Castle MonoRail 2.x: controller types by area and name.
using System;

namespace Castle.MonoRail.Framework
{
    public interface IControllerTree
    {
        /// <summary>The controller type for an area ("" for none) and a name, any case; null when there is none.</summary>
        Type GetController(string area, string controllerName);

        void AddController(Type controllerType);
    }
}
