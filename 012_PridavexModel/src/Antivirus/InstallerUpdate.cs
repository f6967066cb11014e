/*
 * Decides whether newer antivirus installers are available by reading download entries from an XML
 * feed and comparing them with the versions the AVManager records and with the local installer
 * file's version. Each Check method moves the reader forward to its own element (windows32,
 * windows64, ese32, ese64), stores that element's link, build and version, and sets an update
 * flag. The 32-bit and 64-bit standard checks also record the found version on the manager.
 * CheckForNewX64Installer replaces OldVersion with the manager's x64 version, so on a shared
 * instance the 32-bit check should run first.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.IO;

namespace Pridavex.Model.Antivirus
{
    public class InstallerUpdate
    {
        /// <summary>
        /// Starts as the manager's 32-bit installer version. The version comparisons read it, and
        /// CheckForNewX64Installer overwrites it.
        /// </summary>
        string oldVersion;
        string newVersion;
        bool thereWasUpdate;
        bool thereWasX64Update;
        AVManager avManager;
        Uri downloadLink;
        Uri downloadLink64;
        /// <summary>
        /// Local installer file whose version info LocalVersionIsOld checks. When it is null or
        /// empty, that check never reports an update.
        /// </summary>
        string installerPath;

        public InstallerUpdate(AVManager avm, string path)
        {
            avManager = avm;
            oldVersion = AvManager.AVGInstallerVersion;
            installerPath = path;    
        }

        public string OldVersion
        {
            get { return oldVersion; }
            set { oldVersion = value; }
        }

        public string NewVersion
        {
            get { return newVersion; }
            set { newVersion = value; }
        }

        public AVManager AvManager
        {
            get { return avManager; }
            set { avManager = value; }
        }

        public bool ThereWasUpdate
        {
            get { return thereWasUpdate; }
            set { thereWasUpdate = value; }
        }

        public bool ThereWasX64Update
        {
            get { return thereWasX64Update; }
            set { thereWasX64Update = value; }
        }

        public Uri DownloadLink
        {
            get { return downloadLink; }
            set { downloadLink = value; }
        }

        public Uri DownloadLink64
        {
            get { return downloadLink64; }
            set { downloadLink64 = value; }
        }
        
        /// <summary>
        /// Both versions are split on '.' and 'a', so "1.2.3a4" becomes ["1","2","3","4"]. This
        /// method compares index 1, and the next two compare indexes 2 and 3. A missing OldVersion
        /// counts as an update.
        /// </summary>
        protected bool NewMinorVersion()
        {
            if (string.IsNullOrEmpty(OldVersion))
            {
                return true;
            }
            
            string[] newVersionValues = NewVersion.Split(new char[] {'.','a'});
            string[] currentVersionValues = OldVersion.Split(new char[] {'.','a'});
            return currentVersionValues[1] != newVersionValues[1];
        }

        protected bool NewPreAVersion()
        {
            if (string.IsNullOrEmpty(OldVersion))
            {
                return true;
            }

            string[] newVersionValues = NewVersion.Split(new char[] { '.', 'a' });
            string[] currentVersionValues = OldVersion.Split(new char[] { '.', 'a' });
            return currentVersionValues[2] != newVersionValues[2];
        }

        protected bool NewPostAVersion()
        {
            if (string.IsNullOrEmpty(OldVersion))
            {
                return true;
            }

            string[] newVersionValues = NewVersion.Split(new char[] { '.', 'a' });
            string[] currentVersionValues = OldVersion.Split(new char[] { '.', 'a' });
            return currentVersionValues[3] != newVersionValues[3];
        }

        /// <summary>
        /// The build attribute is cut at its first 'a' ("4567a1" becomes "4567"). The result is
        /// compared as text with the FilePrivatePart of the installer file. A missing file counts
        /// as old.
        /// </summary>
        protected bool LocalVersionIsOld(string build)
        {
            if (string.IsNullOrEmpty(installerPath))
            {
                return false;
            }

            FileVersionInfo installerVersion = null;
            try
            {
                installerVersion = FileVersionInfo.GetVersionInfo(installerPath);
            }
            catch (FileNotFoundException)
            {
                //this is intentional if there's no installer there 
                return true;
            }
            string newBuild = build.Substring(0, build.IndexOf("a"));
            return installerVersion.FilePrivatePart.ToString() != newBuild;
        }

        /// <summary>
        /// The loop stops on the first node named windows32 or at end of input. Attributes are read
        /// by position: index 0 is the build and index 2 is the link.
        /// </summary>
        public void CheckForNewInstaller(XmlReader r)
        {
            // hunt down download info
            while( r.Name != "windows32" && !r.EOF)
            {
                r.Read();
            }
            DownloadLink = new Uri(r[2]);
            string build = r[0];
            // Moves to the node after the element, and that node's Value is taken as the new
            // version string.
            r.Read();
            NewVersion = r.Value;
            // Any changed version part or a mismatched local build marks an update. The new
            // version is passed to the manager as the one being downloaded.
            if (NewMinorVersion() || NewPreAVersion() || NewPostAVersion() || LocalVersionIsOld(build))
            {
                ThereWasUpdate = true;
                AvManager.DownloadingAVGInstallerVersion = NewVersion;
            }
        }

        public void CheckForNewX64Installer(XmlReader r)
        {            
            // Compares against the recorded x64 version instead of the 32-bit one that the
            // constructor loaded.
            OldVersion = AvManager.AVGX64InstallerVersion;
            while (r.Name != "windows64" && !r.EOF)
            {
                r.Read();
            }
            DownloadLink64 = new Uri(r[2]);
            string build = r[0];
            r.Read();
            NewVersion = r.Value;
            if (NewMinorVersion() || NewPreAVersion() || NewPostAVersion() || LocalVersionIsOld(build))
            {
                ThereWasX64Update = true;
                AvManager.DownloadingAVGX64InstallerVersion = NewVersion;
            }
        }

        /// <summary>
        /// Exchange installers are judged only by the local file's build. No version parts are
        /// compared, and nothing is recorded on the manager.
        /// </summary>
        public void CheckForNewExchangeInstaller(XmlReader r)
        {
            while (r.Name != "ese32" && !r.EOF)
            {
                r.Read();
            }
            DownloadLink = new Uri(r[2]);
            string build = r[0];
            r.Read();
            NewVersion = r.Value;
            if (LocalVersionIsOld(build))
            {
                ThereWasUpdate = true;
            }
        }

        /// <summary>
        /// Shares DownloadLink64 and ThereWasX64Update with the standard x64 check, so whichever
        /// runs last on an instance sets the link.
        /// </summary>
        public void CheckForNewX64ExchangeInstaller(XmlReader r)
        {
            while (r.Name != "ese64" && !r.EOF)
            {
                r.Read();
            }
            DownloadLink64 = new Uri(r[2]);
            string build = r[0];
            r.Read();
            NewVersion = r.Value;
            if (LocalVersionIsOld(build))
            {
                ThereWasX64Update = true;
            }
        }
    }
    
}
