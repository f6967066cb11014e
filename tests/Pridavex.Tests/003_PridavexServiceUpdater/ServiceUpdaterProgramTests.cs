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
        public void WithBothFoldersTheUpdaterTurnsToTheServiceManager()
        {
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(source, "a.dll"), "new a");

            // Mono has no Windows service manager: ServiceController throws as soon as it is named.
            var error = Assert.Throws<TargetInvocationException>(() => Run("Pridavex Network Discovery", source, target, "/nowhere/service.exe"));

            Assert.Contains("System.ServiceProcess", error.InnerException.StackTrace);
            Assert.Contains("ServiceName: Pridavex Network Discovery", Log());
            Assert.False(File.Exists(Path.Combine(target, "a.dll")));
        }
    }
}
