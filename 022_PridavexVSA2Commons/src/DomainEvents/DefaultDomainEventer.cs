using Castle.MicroKernel;

namespace Pridavex.VSA2.Commons.DomainEvents
{
    /// <summary>
    /// Hands a domain event to every handler of its type registered in the container.
    /// </summary>
    public class DefaultDomainEventer : IDomainEventer
    {
        private readonly IKernel kernel;

        public DefaultDomainEventer(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public void Raise<T>(T evt) where T : IDomainEvent
        {
            foreach (var handler in kernel.ResolveAll<Handles<T>>())
            {
                try
                {
                    handler.Handle(evt);
                }
                finally
                {
                    kernel.ReleaseComponent(handler);
                }
            }
        }
    }
}
