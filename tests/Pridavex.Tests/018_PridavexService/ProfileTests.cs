using System;
using System.Collections.Generic;
using System.IO;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Session;
using Pridavex.Service;
using Pridavex.Tests.P008;
using Xunit;

namespace Pridavex.Tests.P018
{
    [Collection(AntivirusModule.Name)]
    public class ProfileTests
    {
        public ProfileTests() { AntivirusModule.EnterWeb(); }

        [Fact]
        public void Profiles_CreateApply_AndTheXmlForAgentsIsWritten()
        {
            // the install root's hidden files, as VSAServer maps them (it joins with '\', a plain
            // character in names here)
            VSAContext.Server.RootPath = Path.Combine(Path.GetTempPath(), "p018-root-" + Guid.NewGuid().ToString("N"));
            string hidden = VSAContext.Server.MapPath("/ManagedFiles/VSAHiddenFiles");
            Directory.CreateDirectory(Path.GetDirectoryName(hidden));
            Seed.Agent("p018-profile");
            IAVProfileService profiles = ServiceLocator.Instance.GetService<IAVProfileService>();

            int id = profiles.CreateProfile(new AVProfile { Name = "p018 servers" });
            profiles.ApplyProfile(id, new List<string> { "p018-profile" });

            Assert.Equal(id, Seed.Read(s => s.Get<Agent>("p018-profile").Antivirus.Profile.Id));
            Assert.Contains("p018 servers", File.ReadAllText(hidden + "\\Profile-" + id + ".xml"));
        }
    }
}
