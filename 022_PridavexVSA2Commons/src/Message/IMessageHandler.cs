/*
 * Contract for a handler that processes messages of type T.
 */
namespace Pridavex.VSA2.Commons.Message
{
    public interface IMessageHandler<T>
    {
        void Handle(T message);
    }
}
