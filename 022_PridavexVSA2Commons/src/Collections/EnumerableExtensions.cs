using System;
using System.Collections.Generic;

namespace Pridavex.VSA2.Commons.Collections
{
    public static class EnumerableExtensions
    {
        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
