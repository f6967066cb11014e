/*
 * Unique-type identifier, either parsed from existing text or generated from a server and session
 * number.
 */
namespace Pridavex.KID {
    public class KUniqueID : PridavexID {
        public KUniqueID(string sUniqueId) 
            : base(IdTypes.Unique, sUniqueId) {
        }
        public KUniqueID(string sServerID, string sSessionID)
            : base(IdTypes.Unique, Functions.GenerateKTranid(sServerID, sSessionID)) {
        }
    }
}
