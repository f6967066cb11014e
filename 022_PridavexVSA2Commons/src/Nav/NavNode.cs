using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridavex.VSA2.Commons.Nav
{
    /// <summary>
    /// A node of the navigation tree the modules add to.
    /// </summary>
    public class NavNode
    {
        private readonly List<NavNode> children = new List<NavNode>();

        public NavNode(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IList<NavNode> Children
        {
            get { return children; }
        }

        public NavNode Add(NavNode child)
        {
            children.Add(child);
            return this;
        }

        public NavNode FindOrCreate(string name)
        {
            var node = children.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (node == null)
            {
                node = new NavNode(name);
                children.Add(node);
            }
            return node;
        }
    }
}
