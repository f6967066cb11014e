using System;

namespace Pridavex.KID {
    /// <summary>
    /// Starts from a 15-digit random string, which the Random type only parses if it is 26
    /// characters long.
    /// </summary>
    public class KRandomID : PridavexID {
        public KRandomID() 
            : base(IdTypes.Random, Functions.GenerateKid()) {
            
        }
        public KRandomID(string sRandomId) 
            : base(IdTypes.Random, sRandomId) {
        }
    }
}
