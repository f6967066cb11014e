/*
 * Effective-type identifier whose millisecond part is set to the day's last millisecond after the
 * base constructor parses the text.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace Pridavex.KID {
    public class KEffectiveID : PridavexID {
        public KEffectiveID() 
            : base(IdTypes.Effective, Functions.GenerateKeffid()) {
            lMSec = MSEC_MAX;
        }
        public KEffectiveID(string sEffectiveId) 
            : base(IdTypes.Effective, sEffectiveId) {
            lMSec = MSEC_MAX;
        }
    }
}
