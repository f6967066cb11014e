/*
 * Contract for a component that adds registrations to a Windsor container.
 */
using Castle.Windsor;

namespace Pridavex.VSA2.Commons.HttpModules
{
    public interface IContainerAware
    {
        void AddToContainer(IWindsorContainer container);
    }
}
