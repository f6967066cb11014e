using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Pridavex.Monitoring.Service.Hotfixing;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.Versioning;
using Xunit;

namespace Pridavex.Tests.P031
{
    public class ForceCollectorHotfixTests : IClassFixture<KndUtilDomain>
    {
        private readonly KndUtilDomain knd;

        public ForceCollectorHotfixTests(KndUtilDomain knd)
        {
            this.knd = knd;
        }

        // the service's collector watcher sees 999.999.999.999 in the package manifest; after 60 s the original is back
        [Fact]
        public void ForceCollectorHotfix_makes_the_service_watcher_see_a_new_collector_version_then_restores_the_manifest()
        {
            // both name the collector package folder Collector\files (watched here), which XDocument reads as Collector/files
            var hidden = Path.Combine(knd.Root, "WebPages", "ManagedFiles", "VSAHiddenFiles");
            var folder = Path.Combine(hidden, @"Collector\files");
            var manifest = Path.Combine(folder, "pkg-manifest.xml");
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(Path.Combine(hidden, "Collector"));
            Process.Start("ln", "-s \"../Collector\\files\" \"" + Path.Combine(hidden, "Collector", "files") + "\"").WaitForExit();
            var versionFile = new VersionFileReaderWriter();
            versionFile.Write(manifest, new AppVersion(1, 2, 0, 0));
            var original = File.ReadAllText(manifest);
            AppVersion seen = null;
            var changed = new ManualResetEventSlim();
            var watcher = new HotfixWatcher(new FileSystemWatcherFactory(), versionFile, folder, () => new AppVersion(1, 2, 0, 0));
            watcher.VersionChanged += (s, e) => { seen = e.NewVersion; changed.Set(); };
            watcher.Start();
            try
            {
                string output = null;
                var run = Task.Run(() => knd.Run(out output, "ForceCollectorHotfix"));

                Assert.True(changed.Wait(30000));
                Assert.Equal(new AppVersion(999, 999, 999, 999), seen);
                Assert.True(run.Wait(70000));
                Assert.Equal(0, run.Result);
                Assert.Equal(original, File.ReadAllText(manifest));
            }
            finally
            {
                watcher.Stop();
            }
        }
    }
}
