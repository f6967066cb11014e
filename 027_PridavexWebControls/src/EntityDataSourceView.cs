using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using log4net;


namespace Pridavex.Web.Controls {
    /// <summary>
    /// View over one path of the owning data source; an empty path means the root list.
    /// </summary>
    public class EntityDataSourceView : HierarchicalDataSourceView {
        private string _viewPath;
        private EntityDataSourceControl datasource;

        public EntityDataSourceView(EntityDataSourceControl datasource, string viewPath) {
            _viewPath = viewPath;
            this.datasource = datasource;
        }


        protected IList Entities {
            get { return datasource.Entities; }
        }

        /// <summary>
        /// Resolves the path one segment at a time. The first segment indexes Entities, numeric
        /// segments index into an enumerable (or a dictionary's values), and other segments are
        /// read as property names.
        /// </summary>
        public EntityHierarchyData SelectNode() {
            // return data item at viewPath
            // do a look up for the path - viewPath
            if (string.IsNullOrEmpty(_viewPath)) {
                throw new ArgumentException("Viewpath cannot be null or empty (root is a list, not a single node)");
            }
            // Entities are requested once; if they are still null, null is returned instead of
            // throwing.
            if (Entities == null) {
                datasource.OnNeedEntities(new EventArgs());
                if (Entities == null) {
                    return null;
                }
            }
            if (!(datasource.Cached.ContainsKey(_viewPath))) {
                // generate the data item
                // parent path is every node but the last in viewpath
                char[] sep = { '/' };
                string[] nodes = _viewPath.Split(sep);
                // The first segment must be numeric and within range of Entities, otherwise
                // conversion or indexing throws.
                object proc = Entities[Convert.ToInt32(nodes[0])];
                string proname = "";
                for (int i = 1; i < nodes.Length; i++) {
                    proname = nodes[i];
                    int index = -1;
                    if (Int32.TryParse(proname, out index)) {
                        // look for this index into a list
                        int counter = 0;
                        if (proc is System.Collections.IDictionary) {
                            proc = (proc as IDictionary).Values;
                        }
                            
                        // If the index is past the end, proc is left as the collection itself.
                        foreach (object o in proc as System.Collections.IEnumerable) {
                            if ((counter++) == index) {
                                proc = o;
                                break;
                            }
                        }
                    }
                    else {
                        // Throws if the property does not exist on the current object or if proc
                        // is null.
                        proc = proc.GetType().GetProperty(proname).GetValue(proc, null);
                    }
                }
                // The node is created with no parent, so loop checks in HasChildren and
                // GetChildren have nothing to compare against at this level.
                EntityHierarchyData ehd = new EntityHierarchyData(_viewPath, null, proname, proc);
                datasource.AddToCache(_viewPath, ehd);
                return ehd;
            }
            return datasource.Cached[_viewPath];
        }

        // return list of entity data
        public override IHierarchicalEnumerable Select() {
            EntityHierarchicalEnumerable ehe = new EntityHierarchicalEnumerable();
            if (Entities == null) {
                datasource.OnNeedEntities(new EventArgs());
                if (Entities == null) {
                    return new EntityHierarchicalEnumerable();
                }
            }
            // The root returns one node per entity, named by its position, and caches each one
            // under that position.
            if (string.IsNullOrEmpty(_viewPath)) {
                int c = 0;
                foreach (object o in Entities) {
                    string cs = Convert.ToString(c++);
                    EntityHierarchyData ehd = new EntityHierarchyData(cs, null, "", o);
                    datasource.AddToCache(cs, ehd);
                    ehe.Add(ehd);
                }
            }
            else {
                foreach (EntityHierarchyData ehd in SelectNode().GetChildren()) {
                    ehe.Add(ehd);
                    datasource.AddToCache(ehd.Path, ehd);
                }
            }
            return ehe;
        }

        private static ILog log = LogManager.GetLogger(typeof(EntityDataSourceView));
    }
}
