/*
 * Models a tree of classification targets, each linked to an optional parent and holding a list of
 * child targets. Children are attached through AddChild, which also sets the child's Parent, so
 * the tree can be walked upward to build a slash-separated path. Equality and hashing rest on the
 * FullPath inherited from Target, not on the computed path. A node with no parent counts as a
 * root.
 */
using System;
using System.Collections.Generic;
using Pridavex.VSA2.Commons.Collections;

namespace Pridavex.VSA2.Model.Targets {
    public class Classification : Target {
        private ICollection<Target> children;
        private ICollection<NetworkedDevice> devices;
        /// <summary>
        /// Every Classification shares this one static separator, so changing it changes all
        /// computed paths.
        /// </summary>
        public static char PathSeparator = '/';

        public Classification() {
            children = new List<Target>();
            devices = new List<NetworkedDevice>();
        }

        public virtual Classification Parent { get; set; }
        public virtual ICollection<Target> Children{ 
            get { return children; }
            protected set { children = value; }
        }
        public virtual bool Locked { get; set; }

        /// <summary>
        /// Built recursively from the parents' paths. For root "A" with child "B" the child yields
        /// "A" + "/" + "B" = "A/B". Only the second assignment reaches the Trim, which strips
        /// separators from both ends.
        /// </summary>
        public override string CalculatedFullPath {
            get {
                var path = Parent == null ? Name + PathSeparator : Parent.CalculatedFullPath + Name + PathSeparator;
                path = IsRoot ? Name : Parent.CalculatedFullPath + PathSeparator + Name;
                return path.Trim(PathSeparator);
            }
        }

        /// <summary>
        /// Sets the back-reference before adding to the list, so the path of a child can be
        /// computed at once. Returns this, not the child, so calls can be chained on the parent.
        /// </summary>
        public virtual Classification AddChild(Classification child) {
            child.Parent = this;
            children.Add(child);
            return this;
        }

        /// <summary>
        /// Calls AddChild once per argument and returns the parent for chaining.
        /// </summary>
        public virtual Classification AddChildren(params Classification[] childrenToAdd) {
            childrenToAdd.Each(child => AddChild(child));
            return this;
        }

        public virtual bool IsRoot {
            get { return Parent == null; }
        }

        #region Equality members
        /// <summary>
        /// Two distinct instances are equal when their FullPath strings match. The
        /// CalculatedFullPath is not compared.
        /// </summary>
        public virtual bool Equals(Classification obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj.FullPath, FullPath);
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Matches only the exact runtime type Classification. A subclass instance is never
            // equal here, even with the same FullPath.
            if (obj.GetType() != typeof (Classification)) return false;
            return Equals((Classification) obj);
        }

        public override int GetHashCode() {
            // A null FullPath hashes to 0, which keeps the hash consistent with Equals on null
            // paths.
            return FullPath != null ? FullPath.GetHashCode() : 0;
        }

        public override string ToString() {
            return GetType().Name + "(" + FullPath + ")";
        }
        #endregion
    }
    
}
