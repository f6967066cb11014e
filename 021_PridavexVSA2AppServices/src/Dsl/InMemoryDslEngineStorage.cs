/*
 * Keeps DSL script sources in memory, keyed by URL string, and serves them to the Boo compiler and
 * the Rhino DSL engine in place of files on disk. Scripts arrive through the constructor, Set or
 * AddAll, and are read back through Get, CreateInput and the URL queries. Most access goes through
 * the Hashtable's Read and Write callbacks. GetChecksumForUrls hashes the stored sources together
 * with the engine type, so callers can tell when scripts or the engine have changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Boo.Lang.Compiler;
using Boo.Lang.Compiler.IO;
using Rhino.DSL;
using Rhino.ServiceBus.DataStructures;

namespace Pridavex.VSA2.AppServices.Dsl
{
    public class InMemoryDslEngineStorage : IDslEngineStorage, IDisposable, IDslCodeContainer
    {
        #region Static Fields

        /// <summary>
        /// Splits URLs into path segments, both for prefix matching of children and for taking the
        /// type name from the last segment.
        /// </summary>
        private static char separator = '/';

        #endregion

        #region Fields

        private readonly Hashtable<string, string> codeContents = new Hashtable<string, string>();

        private readonly Hashtable<string, Action<string>> notifications = new Hashtable<string, Action<string>>();

        #endregion

        #region Constructors and Destructors

        public InMemoryDslEngineStorage()
        {
        }

        /// <summary>
        /// A null dictionary makes ToList throw ArgumentNullException.
        /// </summary>
        public InMemoryDslEngineStorage(Dictionary<string, string> initialContents)
        {
            this.codeContents = new Hashtable<string, string>();
            this.notifications = new Hashtable<string, Action<string>>();

            this.codeContents.Write(
                writer => initialContents.ToList().ForEach(pair => writer.Add(pair.Key, pair.Value)));
        }

        #endregion

        #region Public Methods and Operators

        public virtual ICompilerInput CreateInput(string url)
        {
            return new StringInput(url, Get(url));
        }

        public virtual string[] GetMatchingUrlsIn(string parentPath, ref string url)
        {
            string[] matchingUrls;

            // No separator is inserted, so "rules" plus "a" gives "rulesa". Because url is passed
            // by ref, the caller gets the joined path back.
            url = parentPath + url;

            var container = url;

            // When both parts are empty, every stored key counts as a match.
            if (string.IsNullOrEmpty(container))
            {
                return this.codeContents.Select(x => x.Key).ToArray();
            }

            // With container "rules", this matches "rules/Discount" but neither "rules" itself nor
            // "rulesX/a", because the separator is appended before the prefix test.
            matchingUrls =
                this.codeContents.Where(x => x.Key.StartsWith(container + separator))
                    .Select(x => x.Key)
                    .ToArray();

            return matchingUrls;
        }

        #endregion

        #region Methods

        protected virtual int CompareUrls(string x, string y)
        {
            // This is string.CompareTo, which compares by the current culture rather than
            // ordinally.
            return x.CompareTo(y);
        }

        #endregion

        #region Implemented/Overridden Members

        public virtual void NotifyOnChange(IEnumerable<string> urls, Action<string> action)
        {
            // Registers the same action under each URL in the sequence.
            this.notifications.Write(
                x =>
                    {
                        foreach (var url in urls)
                        {
                            x.Add(url, action);
                        }
                    });
        }

        public void Set(string url, string contents)
        {
            this.codeContents.Write(x => x.Add(url, contents));
        }

        public void Clear(string url)
        {
            this.codeContents.Write(x => x.Remove(url));
        }

        public string Get(string key)
        {
            var value = string.Empty;
            this.codeContents.Read(x => x.TryGetValue(key, out value));
            return value;
        }

        public bool Exists(string key)
        {
            var value = string.Empty;
            var exists = false;
            // The result is captured inside the callback because Read returns nothing. A missing
            // key leaves exists false.
            this.codeContents.Read(x => exists = x.TryGetValue(key, out value));
            return exists;
        }

        public void AddAll(Dictionary<string, string> batch)
        {
            this.codeContents.Write(
                writer => batch.ToList().ForEach(pair => writer.Add(pair.Key, pair.Value)));
        }

        public virtual bool IsUrlIncludeIn(string[] urls, string parentPath, string url)
        {
            var path = parentPath + url;
            // The joined path must equal a stored key exactly, so parentPath "rules/" and url "A"
            // match the key "rules/A".
            return this.codeContents.Any(x => x.Key == path);
        }

        public virtual string GetTypeNameFromUrl(string url)
        {
            // "rules/Discount" yields "Discount". A URL without the separator is returned
            // unchanged.
            return url.Split(separator).Last();
        }

        public virtual bool IsValidScriptUrl(string url)
        {
            return Exists(url);
        }

        public virtual string GetChecksumForUrls(Type dslEngineType, IEnumerable<string> urls)
        {
            var buffer = new List<byte>();
            var checksum = string.Empty;
            this.codeContents.Read(
                x =>
                    {
                        foreach (var url in urls)
                        {
                            string contents;
                            // URLs with no stored contents add nothing to the hash.
                            if (x.TryGetValue(url, out contents) == false)
                            {
                                continue;
                            }

                            // URL and contents are appended in the order the URLs are given, so
                            // reordering them changes the checksum.
                            buffer.AddRange(Encoding.UTF8.GetBytes(url));
                            buffer.AddRange(Encoding.UTF8.GetBytes(contents));
                        }

                        buffer.AddRange(Encoding.UTF8.GetBytes(dslEngineType.AssemblyQualifiedName));
                        var info = new FileInfo(dslEngineType.Assembly.Location);
                        
                        // Adding the assembly's last write time means that rebuilding the engine
                        // assembly changes the checksum even when the scripts are unchanged.
                        if(info.Exists)
                            buffer.AddRange(BitConverter.GetBytes(info.LastWriteTime.ToBinary()));

                        var hasher = new SHA256Managed();
                        var hash = hasher.ComputeHash(buffer.ToArray());
                        // Thirty-two SHA-256 bytes become 64 uppercase hex characters once the
                        // dashes are removed.
                        checksum = BitConverter.ToString(hash).Replace("-", string.Empty);
                    });

           return checksum;
        }

        public virtual void Dispose()
        {
        }

        #endregion
    }
}
