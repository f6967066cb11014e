// Stand-in for Rhino.ServiceBus: write access to a Hashtable under its lock.
namespace Rhino.ServiceBus.DataStructures
{
    public interface IDictionaryWriter<TKey, TValue> : IDictionaryReader<TKey, TValue>
    {
        // adds or replaces
        void Add(TKey key, TValue value);
        bool Remove(TKey key);
    }
}
