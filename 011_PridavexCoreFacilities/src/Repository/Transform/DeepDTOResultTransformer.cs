using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using NHibernate.Transform;

namespace Pridavex.CoreFacilities.Repository.Transform
{
    /// <summary>
    /// Turns each projected row into a new root object, setting the property each alias names. A
    /// dotted alias ("Antivirus.Profile.Name") walks the path, creating every missing object on the
    /// way: of the type the path so far ("Antivirus.Profile") or its last part ("Profile") maps to
    /// in the given types, else of the property's own type.
    /// </summary>
    [Serializable]
    public class DeepDTOResultTransformer : IResultTransformer
    {
        private const BindingFlags PropertyFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        private readonly Type rootType;
        private readonly IDictionary<string, Type> pathTypes;

        public DeepDTOResultTransformer(Type rootType, IDictionary<string, Type> pathTypes)
        {
            this.rootType = rootType;
            this.pathTypes = pathTypes ?? new Dictionary<string, Type>();
        }

        public object TransformTuple(object[] tuple, string[] aliases)
        {
            object root = Activator.CreateInstance(rootType, true);
            for (int i = 0; i < aliases.Length; i++)
            {
                if (aliases[i] != null)
                {
                    SetPath(root, aliases[i], tuple[i]);
                }
            }
            return root;
        }

        public IList TransformList(IList collection)
        {
            return collection;
        }

        private void SetPath(object root, string alias, object value)
        {
            string[] parts = alias.Split('.');
            object target = root;
            string path = null;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                path = path == null ? parts[i] : path + "." + parts[i];
                PropertyInfo property = GetProperty(target.GetType(), parts[i]);
                object next = property.GetValue(target, null);
                if (next == null)
                {
                    next = Activator.CreateInstance(TypeFor(path, parts[i], property.PropertyType), true);
                    property.SetValue(target, next, null);
                }
                target = next;
            }
            PropertyInfo leaf = GetProperty(target.GetType(), parts[parts.Length - 1]);
            leaf.SetValue(target, value, null);
        }

        private Type TypeFor(string path, string name, Type propertyType)
        {
            Type type;
            if (pathTypes.TryGetValue(path, out type) || pathTypes.TryGetValue(name, out type))
            {
                return type;
            }
            return propertyType;
        }

        private static PropertyInfo GetProperty(Type type, string name)
        {
            PropertyInfo property = type.GetProperty(name, PropertyFlags);
            if (property == null)
            {
                throw new InvalidOperationException(string.Format("{0} has no property {1}", type.FullName, name));
            }
            return property;
        }
    }
}
