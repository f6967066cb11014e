// Stand-in for Castle MonoRail 2.x: the plain IMonoRailServices; controllers come from the Windsor container
// when one is given and holds them.
using System;
using Castle.MonoRail.Views.Brail;
using Castle.Windsor;

namespace Castle.MonoRail.Framework
{
    public class MonoRailServices : IMonoRailServices
    {
        private readonly IWindsorContainer container;

        public MonoRailServices(IControllerTree controllerTree, BrailViewEngine viewEngine, IWindsorContainer container)
        {
            ControllerTree = controllerTree;
            ViewEngine = viewEngine;
            this.container = container;
        }

        public IControllerTree ControllerTree { get; private set; }
        public BrailViewEngine ViewEngine { get; private set; }

        public object CreateController(Type controllerType)
        {
            if (container != null && container.Kernel.HasComponent(controllerType))
                return container.Resolve(controllerType);
            return Activator.CreateInstance(controllerType);
        }

        public void ReleaseController(object controller)
        {
            if (container != null && controller != null)
                container.Release(controller);
        }
    }
}
