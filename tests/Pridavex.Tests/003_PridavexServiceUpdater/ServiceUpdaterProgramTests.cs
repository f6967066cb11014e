using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Pridavex.Tests.P003
{
    public class ServiceUpdaterProgramTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "svcupd-" + Guid.NewGuid().ToString("N"));
        private readonly string source;
        private readonly string target;

        public ServiceUpdaterProgramTests()
        {
            source = Path.Combine(root, "staging");
            target = Path.Combine(root, "install");
        }

        public void Dispose()
        {
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }

        private static void Run(params string[] args)
        {
            var main = typeof(Pridavex.ServiceUpdater.ServiceUpdater).Assembly.GetType("Pridavex.ServiceUpdater.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            main.Invoke(null, new object[] { args });
        }

        private string Log()
        {
            return File.ReadAllText(Path.Combine(target, "Pridavex.ServiceUpdater.txt"));
        }

        [Fact]
        public void MissingSourceFolderIsLoggedInTargetAndNothingIsCopied()
        {
            Directory.CreateDirectory(target);

            Run("Pridavex Network Discovery", source, target, "/nowhere/service.exe");

            Assert.Contains("Directory " + source + " does not exists.", Log());
            Assert.Single(Directory.GetFiles(target));
        }

        [Fact]
        public void WrongArgumentCountDoesNothing()
        {
            Directory.CreateDirectory(target);

            Run("Pridavex Network Discovery", source, target);

            Assert.Empty(Directory.GetFiles(target));
        }

        [Fact]
        public void WithBothFoldersTheServiceIsStoppedFilesCopiedAndVerifiedAndStarted()
        {
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(source, "a.dll"), "new a");
            File.WriteAllText(Path.Combine(source, "b.dll"), "new b");
            File.WriteAllText(Path.Combine(target, "a.dll"), "old a");

            Run("Pridavex Network Discovery", source, target, Path.Combine(target, "service.exe"));

            Assert.Equal("new a", File.ReadAllText(Path.Combine(target, "a.dll")));
            Assert.Equal("new b", File.ReadAllText(Path.Combine(target, "b.dll")));
            string log = Log();
            int stopped = log.IndexOf("Stopped Pridavex Network Discovery");
            int verified = log.IndexOf("All files copied and verified.");
            Assert.InRange(stopped, 0, verified);
            Assert.Contains("] " + Path.Combine(target, "a.dll"), log.Substring(verified));
            Assert.Contains("] " + Path.Combine(target, "b.dll"), log.Substring(verified));
            Assert.True(log.IndexOf("Started Pridavex Network Discovery") > verified);
        }
    }
}
