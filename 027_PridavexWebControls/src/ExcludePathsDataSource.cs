using System.Data;
using System.Web.UI.WebControls;
using Iesi.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Session;


namespace Pridavex.Web.Controls {
    /// <summary>
    /// Object data source methods for editing a set of excluded paths through a grid, with one
    /// "Item" row per entry.
    /// </summary>
    public class ExcludePathsDataSource {

        public object Get(ISet<string> list) {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Item");
            if (list != null) {
                foreach (string entry in list) {
                    DataRow newRow = dataTable.NewRow();
                    newRow["Item"] = entry;
                    dataTable.Rows.Add(newRow);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// A null list is replaced only inside this method, so the caller's reference is not
        /// changed and the item is not kept.
        /// </summary>
        public void Insert(ISet<string> list, string Item) {
            if (Item != null) {
                // create the list if it doesn't exist
                if (list == null) {
                    list = new SortedSet<string>();
                }
                list.Add(Item);
            }
        }

        public void Delete(ISet<string> list, string oldItem) {
            if (list != null) {
                list.Remove(oldItem);
            }
        }

        /// <summary>
        /// Null Item or null list leaves the set unchanged; if Item already exists, the old entry
        /// is still removed.
        /// </summary>
        public void Update(ISet<string> list, string oldItem, string Item) {
            if ((Item != null) && (list != null)) {
                list.Remove(oldItem);
                list.Add(Item);
            }
        }
    }
}
