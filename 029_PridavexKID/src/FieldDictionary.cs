using System.Collections.Generic;

namespace Pridavex.KID {
    // This is a subclass of a dictionary so that we don't accidentally confuses generic
    // dictionaries with any other Dictionary-index classes, e.g. it might clash if we derive
    // from Dictionary of type <string, IExpression> elsewhere in the code.
    //
    public class FieldDictionary : Dictionary<string, string> {
    }
}
