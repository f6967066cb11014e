using System;

namespace Pridavex.Model.Interaction
{
    /// <summary>
    /// Marks the dialog method that handles the named interaction (a change made in the dialog).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class InteractionControllerHandlerAttribute : Attribute
    {
        private readonly string interactionName;

        public InteractionControllerHandlerAttribute(string interactionName)
        {
            this.interactionName = interactionName;
        }

        public string InteractionName
        {
            get { return interactionName; }
        }
    }
}
