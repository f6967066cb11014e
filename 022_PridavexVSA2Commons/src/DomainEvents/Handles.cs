/*
 * Contract for a handler that receives one domain event type T.
 */
namespace Pridavex.VSA2.Commons.DomainEvents
{
    public interface Handles<T> where T : IDomainEvent
    {
        void Handle(T evt);
    }
}
