/*
 * Transaction-type identifier, either parsed from existing text or newly generated from a server
 * and session number.
 */
namespace Pridavex.KID {
    public class KTransactionID : PridavexID {
        public KTransactionID(string sTransactionId) 
            : base(IdTypes.Transaction, sTransactionId) {
        }
        public KTransactionID(string sServerID, string sSessionID)
            : base(IdTypes.Transaction, Functions.GenerateKTranid(sServerID, sSessionID)) {
        }
    }
}
