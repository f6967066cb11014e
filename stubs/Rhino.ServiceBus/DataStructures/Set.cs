// Stand-in for Rhino.ServiceBus: a set of values.
using System.Collections.Generic;

namespace Rhino.ServiceBus.DataStructures
{
    public class Set<T> : HashSet<T>
    {
    }
}
