/*
 * Partition-type identifier, either parsed from existing text or newly generated from a server and
 * session number.
 */
namespace Pridavex.KID {
    public class KPartitionID : PridavexID {
        public KPartitionID(string sPartitionId) 
            : base(IdTypes.Partition, sPartitionId) {
        }
        public KPartitionID(string sServerID, string sSessionID)
            : base(IdTypes.Partition, Functions.GenerateKTranid(sServerID, sSessionID)) {
        }
    }
}
