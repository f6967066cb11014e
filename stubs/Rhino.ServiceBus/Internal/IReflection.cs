// Stand-in for Rhino.ServiceBus: type lookups the serializer needs.
using System;

namespace Rhino.ServiceBus.Internal
{
    public interface IReflection
    {
        string GetTypeName(Type type);
        Type GetType(string typeName);
    }
}
