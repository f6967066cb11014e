/*
 * Contract that maps a base string to its translated string.
 */
namespace Pridavex.VSA2.Commons.Localization {
    public interface IXlator {
        string Translate(string baseStr);
    }
}
