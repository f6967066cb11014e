// Stand-in for Rhino.ServiceBus: a dictionary read and written under one lock; enumerates a copy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rhino.ServiceBus.DataStructures
{
    public class Hashtable<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        private readonly Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();

        public void Read(Action<IDictionaryReader<TKey, TValue>> read)
        {
            lock (dictionary)
                read(new Access(dictionary));
        }

        public void Write(Action<IDictionaryWriter<TKey, TValue>> write)
        {
            lock (dictionary)
                write(new Access(dictionary));
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            lock (dictionary)
                return new List<KeyValuePair<TKey, TValue>>(dictionary).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private class Access : IDictionaryWriter<TKey, TValue>
        {
            private readonly Dictionary<TKey, TValue> dictionary;

            public Access(Dictionary<TKey, TValue> dictionary)
            {
                this.dictionary = dictionary;
            }

            public bool TryGetValue(TKey key, out TValue value)
            {
                return dictionary.TryGetValue(key, out value);
            }

            public void Add(TKey key, TValue value)
            {
                dictionary[key] = value;
            }

            public bool Remove(TKey key)
            {
                return dictionary.Remove(key);
            }
        }
    }
}
