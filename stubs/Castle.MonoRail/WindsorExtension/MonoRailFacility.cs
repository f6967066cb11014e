// Stand-in for Castle MonoRail 2.x's Windsor integration: controllers registered in the container join the
// controller tree, and the .rails handler resolves them from the container (the HttpApplication being an
// IContainerAccessor).
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using Castle.MonoRail.Framework;

namespace Castle.MonoRail.WindsorExtension
{
    public class MonoRailFacility : AbstractFacility
    {
        protected override void Init()
        {
            Kernel.ComponentRegistered += OnComponentRegistered;
        }

        private static void OnComponentRegistered(string key, IHandler handler)
        {
            var implementation = handler.ComponentModel.Implementation;
            if (implementation != null && typeof(IController).IsAssignableFrom(implementation))
                ControllerTree.Instance.AddController(implementation);
        }
    }
}
