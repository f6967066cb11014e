/*
 * Declares one method that parses a VSA OS type string into another string.
 */
namespace Pridavex.VSA2.Model.Services {
    public interface IVSAOsTypeParser {
        string ParseOsType(string vsaOsType);
    }
}
