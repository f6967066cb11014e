using System;
using System.IO;
using System.Threading;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.Versioning;
using Pridavex.Commons.Utility.Paths;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.CollectorHotfix
{
    public class Collector
    {
        public static void ForceHotfix()
        {
            String pridavexRoot = PridavexPaths.GetPathPridavexRoot();
            Console.WriteLine("Pridavex Install Root: {0}", pridavexRoot);

            string pkgManiFest = Path.Combine(PridavexPaths.GetPathVSAHiddenFiles(), @"Collector\files", "pkg-manifest.xml");
            Console.WriteLine("Package Manifest File: {0}", pkgManiFest);

            string tempFile = Path.GetTempFileName();
            Console.WriteLine("Temp File: {0}", tempFile);

            // Overwrite must be true because GetTempFileName has already created an empty file at
            // that path.
            File.Copy(pkgManiFest, tempFile, true);
            try
            {
                ModifyPackageManifest(pkgManiFest);

                Console.WriteLine("Sleeping 60 seconds.");
                // The wait is 6 passes of 10 × 1000 ms, which totals 60 seconds, and one dot is
                // printed per pass.
                6.Times(() =>
                                  {
                                      Console.Write(".");
                                      Thread.Sleep(1000 * 10);
                                  });
                Console.WriteLine();
            }
            finally
            {
                Console.WriteLine("Restoring original {0}", pkgManiFest);
                File.Copy(tempFile, pkgManiFest, true);
                File.Delete(tempFile);
            }
        }

        private static void ModifyPackageManifest(string packageManifest)
        {
            AppVersion fauxVersion = new AppVersion(999,999,999,999);
            new VersionFileReaderWriter().Write(packageManifest, fauxVersion);
            // The file is read back after the write, so the console shows what the manifest now
            // actually contains.
            Console.WriteLine("Wrote The Following to {0}: \n{1}", packageManifest, File.ReadAllText(packageManifest));
        }
    }
}
