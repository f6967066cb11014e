using System.Linq;

namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// important!!!
    /// The order of items must correspond to the
    /// order in the entity object table and the order
    /// of the arraylist returned from the 
    /// AVResolutionActionType.GetList() method.
    /// The ID of an entity instance cannot
    /// be changed because this is a lookup table
    /// and I have them in a fixed order in edit grid.
    /// </summary>
    public enum ResolutionActionType
    {
        /// <summary>
        /// Each value is a lookup table ID. Unverified is not a real action, so do not offer it as
        /// one.
        /// </summary>
        None = 0,
        Heal = 1,
        Restore = 2,
        Delete = 3,
        DeleteFromDisk = 4,
        Purge = 5,
        // Not valid action type. Just added for Properties sake.
        Unverified = 6,
        ADD_TO_QUARANTINE = 7,
        CLEAN = Heal,
        DELETE = Delete,
        NONE = None,
        REBOOT_AND_DELETE = 11,
        REMOVE_FROM_QUARANTINE = 12,
        RESTORE = Restore,
    }
}
