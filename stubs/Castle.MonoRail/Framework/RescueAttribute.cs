// Stand-in for Castle MonoRail 2.x: on a controller or action, names the IRescueController that answers when
// the action throws (the action's own attribute first).
using System;

namespace Castle.MonoRail.Framework
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true)]
    public class RescueAttribute : Attribute
    {
        public RescueAttribute(Type rescueController)
        {
            if (!typeof(IRescueController).IsAssignableFrom(rescueController))
                throw new ArgumentException(rescueController + " is not an IRescueController", "rescueController");
            RescueController = rescueController;
        }

        public Type RescueController { get; private set; }
    }
}
