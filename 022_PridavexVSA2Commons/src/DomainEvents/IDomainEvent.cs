namespace Pridavex.VSA2.Commons.DomainEvents
{
    public interface IDomainEvent
    {
    }
}
