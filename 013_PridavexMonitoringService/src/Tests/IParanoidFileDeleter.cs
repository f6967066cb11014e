/*
 * Contract to remove a file, given its name and an expected MD5 hash.
 */
using Pridavex.VSA2.AppServices;

namespace Pridavex.Monitoring.Service.Tests
{
    public interface IParanoidFileDeleter
    {
        void RemoveFile(string filename, string expectedMd5Hash);
    }
}
