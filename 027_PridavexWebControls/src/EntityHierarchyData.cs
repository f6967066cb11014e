using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Web.UI;
using Iesi.Collections.Generic;
using log4net;


namespace Pridavex.Web.Controls {
    /// <summary>
    /// Tree node wrapping an arbitrary object; its children are collection elements or non-value,
    /// non-string properties.
    /// </summary>
    public class EntityHierarchyData : IHierarchyData {
        private IHierarchyData parent;
        private object sourceObject;
        private Type type;
        private string name = "";
        private string path = "";
        private IEnumerable<PropertyInfo> props;

        public EntityHierarchyData(string path, IHierarchyData parent, string name, object obj) {
            this.parent = parent;
            this.name = name;
            this.path = path;
            this.sourceObject = obj;
            if (sourceObject != null) {
                type = obj.GetType();
            }
        }


        /// <summary>
        /// Public instance properties are collected once, keeping only the first property with each
        /// name so hidden or overridden members appear once.
        /// </summary>
        protected IEnumerable<PropertyInfo> Properties {
            get {
                if (props == null) {
                    HashedSet<string> symbols = new HashedSet<string>();
                    PropertyInfo[] alldata = type.GetProperties(BindingFlags.Instance|BindingFlags.Public);
                    props = new List<PropertyInfo>();
                    foreach (PropertyInfo pi in alldata) {
                        if (symbols.Contains(pi.Name)) { continue; }
                        (props as IList<PropertyInfo>).Add(pi);
                        symbols.Add(pi.Name);
                    }
                }
                return props;
            }
        }




        public override string ToString() {
            // Collections show only their name, because their ToString output is usually just the
            // type name.
            if (sourceObject is IEnumerable && !(sourceObject is string)) {
                return name;
            }
            // Types whose names start with "ProxyInterfaceSystem" are labeled "(proxied)" instead
            // of calling their ToString.
            string t = sourceObject == null ? "{null}" : (sourceObject.GetType().Name.StartsWith("ProxyInterfaceSystem") ? "(proxied)" : sourceObject.ToString());
            return (!string.IsNullOrEmpty(name) ? name + ":  " : "") + t;
        }

        /// <summary>
        /// For plain objects, only the first reference-type property is examined, and the result
        /// depends on whether it points back to the parent.
        /// </summary>
        public bool HasChildren {
            get {
                if (sourceObject == null) { return false; }
                if (sourceObject is string) { return false; }
                if (sourceObject is IEnumerable) { return true; }
                foreach (PropertyInfo pi in Properties) {
                    if (!(pi.PropertyType.IsValueType || (pi.PropertyType == typeof(string)))) {
                        // we have to avoid infinite loops - but we only know about references in one direction
                        object oParent = pi.GetValue(sourceObject, null);
                        // if we're about to create an infinite recursion, don't do it
                        return (parent == null || oParent != parent.Item);
                    }
                }
                return false;
            }
        }
        public string Path {
            get { return path; }
        }
        public object Item {
            get { return sourceObject; }
        }
        public object DataItem {
            get { return sourceObject; }
        }
        public string Type {
            get { return "EntityHierarchicalData"; }
        }


        public IHierarchicalEnumerable GetChildren() {
            if (sourceObject == null) { return new EntityHierarchicalEnumerable(); }
            // return sub-objects that make sense
            EntityHierarchicalEnumerable children = new EntityHierarchicalEnumerable();
            if (sourceObject is IEnumerable) {
                int c = 0;
                // Dictionaries enumerate their values, and each child is named by its position,
                // matching how SelectNode resolves numeric segments.
                IEnumerable ie = sourceObject is System.Collections.IDictionary ? (sourceObject as System.Collections.IDictionary).Values : sourceObject as System.Collections.IEnumerable;
                foreach (object o in ie) {
                    string name = Convert.ToString(c++);
                    EntityHierarchyData ehd = new EntityHierarchyData(path + "/" + name, this, name, o);
                    children.Add(ehd);
                }
                return children;
            }
            foreach (PropertyInfo pi in Properties) {
                if (pi.PropertyType.IsValueType || (pi.PropertyType == typeof(string))) {
                    continue;
                }
                // we have to avoid infinite loops - but we only know about references in one direction
                object oParent = pi.GetValue(sourceObject, null);
                // if we're about to create an infinite recursion, don't do it
                if (parent != null && oParent == parent.Item) {
                    continue;
        }

                string name = pi.Name;
                EntityHierarchyData ehd = new EntityHierarchyData(path + "/" + name, this, name, oParent);
                children.Add(ehd);
            }
            return children;
        }

        public IHierarchyData GetParent() {
            return parent;
        }

        private static ILog log = LogManager.GetLogger(typeof(EntityDataSourceControl));
    }
}
