/*
 * Holder for one reference value of T that can be read, set or cleared.
 */
namespace Pridavex.VSA2.Commons.NHibernate
{
    public interface IContainerValue<T> where T : class
    {
        T Current { get; }
        void Set(T value);
        void Clear();
    }
}
