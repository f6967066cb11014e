// Stand-in for Rhino.ServiceBus: read access to a Hashtable under its lock.
namespace Rhino.ServiceBus.DataStructures
{
    public interface IDictionaryReader<TKey, TValue>
    {
        bool TryGetValue(TKey key, out TValue value);
    }
}
