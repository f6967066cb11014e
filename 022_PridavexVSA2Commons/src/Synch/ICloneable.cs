/*
 * Typed clone contract returning a copy as T.
 */
namespace Pridavex.VSA2.Commons.Synch
{
    public interface ICloneable<T>
    {
        T Clone();
    }
}
