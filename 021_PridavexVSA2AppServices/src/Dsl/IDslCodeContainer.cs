/*
 * Key-value store of code text: set, clear, read and check entries, or add many in one batch.
 */
using System.Collections.Generic;

namespace Pridavex.VSA2.AppServices.Dsl
{
    public interface IDslCodeContainer
    {
        void Set(string url, string contents);
        void Clear(string url);
        string Get(string key);
        bool Exists(string key);
        void AddAll(Dictionary<string, string> batch);
    }
}
