// Stand-in for Rhino.ServiceBus: names types as "Full.Name, Assembly" and finds them again among the loaded assemblies.
using System;
using Rhino.ServiceBus.Internal;

namespace Rhino.ServiceBus.Impl
{
    public class DefaultReflection : IReflection
    {
        public string GetTypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        public Type GetType(string typeName)
        {
            var type = Type.GetType(typeName);
            if (type != null)
                return type;
            var comma = typeName.IndexOf(',');
            var fullName = comma < 0 ? typeName : typeName.Substring(0, comma).Trim();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName);
                if (type != null)
                    return type;
            }
            return null;
        }
    }
}
