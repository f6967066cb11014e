using System;

namespace Pridavex.KID {
    /// <summary>
    /// Starts from a 26-digit random string, the length the Random type parses.
    /// </summary>
    public class KRandomID : PridavexID {
        public KRandomID() 
            : base(IdTypes.Random, Functions.GenerateRandomNumber(26)) {
            
        }
        public KRandomID(string sRandomId) 
            : base(IdTypes.Random, sRandomId) {
        }
    }
}
