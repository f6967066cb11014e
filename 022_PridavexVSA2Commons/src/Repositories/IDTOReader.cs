/*
 * Contract that merges a DTO's values with an existing entity.
 */
namespace Pridavex.VSA2.Commons.Repositories {
    public interface IDTOReader<DTO, T> {
        void Merge(DTO dto, T entity);
    }
}
