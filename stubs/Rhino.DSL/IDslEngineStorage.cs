// Stand-in for Rhino.DSL: where an engine finds its scripts by url.
using System;
using System.Collections.Generic;
using Boo.Lang.Compiler;

namespace Rhino.DSL
{
    public interface IDslEngineStorage : IDisposable
    {
        string[] GetMatchingUrlsIn(string parentPath, ref string url);

        void NotifyOnChange(IEnumerable<string> urls, Action<string> action);

        ICompilerInput CreateInput(string url);

        bool IsUrlIncludeIn(string[] urls, string parentPath, string url);

        string GetTypeNameFromUrl(string url);

        bool IsValidScriptUrl(string url);

        string GetChecksumForUrls(Type dslEngineType, IEnumerable<string> urls);
    }
}
