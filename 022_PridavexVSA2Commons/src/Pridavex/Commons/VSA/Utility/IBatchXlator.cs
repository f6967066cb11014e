/*
 * Contract that translates a collection of requests into a list of strings.
 */
using System.Collections.Generic;

namespace Pridavex.Commons.VSA.Utility {
    public interface IBatchXlator {
        IList<string> Translate(ICollection<XlateRequest> toTranslate);
    }
}
