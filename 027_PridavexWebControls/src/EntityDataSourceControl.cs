using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using Iesi.Collections.Generic;
using log4net;

namespace Pridavex.Web.Controls {
    /// <summary>
    /// Hierarchical data source that exposes a list of entities as a tree addressed by
    /// slash-separated paths such as "0/Settings/2".
    /// </summary>
    public class EntityDataSourceControl : HierarchicalDataSourceControl {
        
        public EntityDataSourceControl() {
        }

        /// <summary>
        /// Nodes are cached by path and kept for the life of this control instance; entries are
        /// overwritten, never removed.
        /// </summary>
        private Dictionary<string, EntityHierarchyData> cached = new Dictionary<string, EntityHierarchyData>();
        private Dictionary<string, EntityDataSourceView> views = new Dictionary<string, EntityDataSourceView>();

        protected IList entities;

        public event EventHandler NeedEntities;


        internal Dictionary<string, EntityHierarchyData> Cached {
            get { return cached; }
        }


        public IList Entities {
            get { return entities; }
            set { entities = value; }
        }


        public void AddToCache(string path, EntityHierarchyData ehd) {
            cached[path] = ehd;
        }


        /// <summary>
        /// A new view is created on every call, and a null path is treated as the root "".
        /// </summary>
        protected override HierarchicalDataSourceView GetHierarchicalView(string viewPath) {
            if (viewPath == null) {
                viewPath = "";
            }
            views[viewPath] = new EntityDataSourceView(this, viewPath);
            return views[viewPath];
        }


        public IHierarchicalEnumerable SelectFromView(string viewPath) {
            return GetHierarchicalView(viewPath).Select();
        }


        public EntityHierarchyData SelectNode(string viewPath) {
            return (GetHierarchicalView(viewPath) as EntityDataSourceView).SelectNode();
        }


        public object GetEntity(string viewPath) {
            return null;
        }


        /// <summary>
        /// Lets the page supply Entities lazily when the data is first needed.
        /// </summary>
        internal void OnNeedEntities(EventArgs args) {
            if (NeedEntities != null) {
                NeedEntities(this, args);
            }
        }

        protected override ControlCollection CreateControlCollection() {
            return new ControlCollection(this);
        }


        private static ILog log = LogManager.GetLogger(typeof(EntityDataSourceControl));
    }
}
