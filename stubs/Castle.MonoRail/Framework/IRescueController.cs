// Stand-in for Castle MonoRail 2.x: a controller that answers for an action that threw.
using System;

namespace Castle.MonoRail.Framework
{
    public interface IRescueController
    {
        void Rescue(Exception exception, IController controller, IControllerContext controllerContext);
    }
}
