using System.Collections;
using System.Web.UI;
using log4net;


namespace Pridavex.Web.Controls {
    /// <summary>
    /// ArrayList of EntityHierarchyData items that hands each item back as its own hierarchy data.
    /// </summary>
    public class EntityHierarchicalEnumerable : ArrayList, IHierarchicalEnumerable {

        public IHierarchyData GetHierarchyData(object enumeratedItem) {
            return enumeratedItem as IHierarchyData;
        }
    }
}
