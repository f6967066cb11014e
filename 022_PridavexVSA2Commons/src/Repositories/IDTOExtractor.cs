/*
 * Contract that maps an entity of type T to a DTO.
 */
namespace Pridavex.VSA2.Commons.Repositories
{
    public interface IDTOExtractor<T, DTO>
    {
        DTO Map(T entity);
    }
}
