/*
 * Contract that reports whether an object has changed from an original.
 */
namespace Pridavex.VSA2.Commons.Synch
{
    public interface IDirtyChecking<T>
    {
        bool HasChangedFrom(T original);
    }
}
