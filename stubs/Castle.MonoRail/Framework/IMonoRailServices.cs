// Stand-in for Castle MonoRail 2.x: the services a request runs with.
using System;
using Castle.MonoRail.Views.Brail;

namespace Castle.MonoRail.Framework
{
    public interface IMonoRailServices
    {
        IControllerTree ControllerTree { get; }
        BrailViewEngine ViewEngine { get; }

        /// <summary>From the Windsor container when it holds the type, else by its default constructor.</summary>
        object CreateController(Type controllerType);

        void ReleaseController(object controller);
    }
}
