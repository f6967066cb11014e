using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.VSA2.Commons.Versioning
{
    /// <summary>
    /// Reads and writes a package manifest holding the package version, e.g. &lt;package version="1.2.3.4" /&gt;.
    /// </summary>
    public class VersionFileReaderWriter : IVersionFile
    {
        public void Write(string filename, AppVersion version)
        {
            new XDocument(new XElement("package", new XAttribute("version", version.ToString()))).Save(filename);
        }

        public AppVersion Read(string filename)
        {
            XElement root;
            using (var stream = File.OpenRead(filename))
                root = XDocument.Load(stream).Root;
            var versionText = root.Attribute("version") != null
                ? root.Attribute("version").Value
                : root.Descendants("version").First().Value;
            var version = Version.Parse(versionText.Trim());
            return new AppVersion(version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0));
        }

        public AppVersion SafeRead(string path)
        {
            try
            {
                return File.Exists(path) ? Read(path) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
