using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Pridavex.Monitoring.Service
{
    /// <summary>
    /// The service's settings: "key=value" lines of properties.txt ('#' starts a comment).
    /// </summary>
    public class ConfigProperties
    {
        private readonly IDictionary<string, string> values;

        public ConfigProperties()
            : this(new Dictionary<string, string>())
        {
        }

        private ConfigProperties(IDictionary<string, string> values)
        {
            this.values = values;
        }

        /// <summary>
        /// Reads the file, looked up beside the program when the path is relative.
        /// </summary>
        public static ConfigProperties Load(string file)
        {
            var path = Path.IsPathRooted(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()))
            {
                var separator = line.IndexOf('=');
                if (line.Length == 0 || line.StartsWith("#") || separator <= 0)
                    continue;
                values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
            return new ConfigProperties(values);
        }

        public T Value<T>(string key, T defaultValue)
        {
            string value;
            if (!values.TryGetValue(key, out value) || value.Length == 0)
                return defaultValue;
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The settings whose keys start with the prefix, under the rest of their key
        /// (e.g. "nhibernate.dialect" as "dialect" for the prefix "nhibernate.").
        /// </summary>
        public IDictionary<string, string> WithPrefix(string prefix)
        {
            return values.Where(x => x.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                .ToDictionary(x => x.Key.Substring(prefix.Length), x => x.Value);
        }
    }
}
