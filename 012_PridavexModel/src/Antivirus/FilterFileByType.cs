using System;
using System.Linq;

namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// !! The order of items is very important.
    /// This arraylist can be retrieved from the static method GetList() !!
    /// If the order changes in this Enum, it also 
    /// has to changes in the static method GetList(),
    /// which generates the ArrayList.
    /// Also the order corresponds to the AVFilterFileBy entities. (in Db Table)
    /// The ID is specified because the table is a lookup table.
    /// </summary>
    public enum FilterFileByType
    {
        /// <summary>
        /// The values are lookup table IDs, so a new member must be added at the end with the next
        /// number.
        /// </summary>
        ByContent = 0,
        ByExtension = 1,
        AllFiles = 2,
    }
}
