using System.Linq;

namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Very important. 
    /// This order cannot be changed unless you want successful 
    /// reporting from the ws handler engine. and
    /// ArrayList generated from ScanStatusType.GetList() method.
    /// also the ID of the entity, and the order in the table
    /// </summary>
    public enum ScanStatusType
    {
        /// <summary>
        /// The values are sent as integers by the handler engine and are stored as IDs, so they
        /// must not be reordered or renumbered.
        /// </summary>
        NeverScanned = 0,
        VirusUnresolved = 1,
        VirusContained = 2,
        OK = 3,
    }
}
