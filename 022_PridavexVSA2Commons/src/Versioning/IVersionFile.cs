/*
 * Contract for writing an AppVersion to a file and reading it back, either through Read or through
 * SafeRead.
 */
using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.VSA2.Commons.Versioning
{
    public interface IVersionFile
    {
        void Write(string filename, AppVersion version);
        AppVersion Read(string filename);
        AppVersion SafeRead(string path);
    }
}
