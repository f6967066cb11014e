/*
 * Contract for raising a domain event of any IDomainEvent type.
 */
namespace Pridavex.VSA2.Commons.DomainEvents
{
    public interface IDomainEventer
    {
        void Raise<T>(T evt) where T : IDomainEvent;
    }
}
