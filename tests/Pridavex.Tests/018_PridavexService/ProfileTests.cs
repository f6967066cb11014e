using System;
using System.Collections.Generic;
using System.IO;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Session;
using Pridavex.Service;
using Pridavex.Service.TELSAVIA.ScheduledTasks;
using Pridavex.Tests.P008;
using Rhino.Commons;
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

        [Fact]
        public void ProfileCheckTask_ResendsTheProfileToAnAgentWithAnOlderVersion()
        {
            Seed.Agent("p018-oldprofile");
            Seed.Agent("p018-sameprofile");
            AntivirusModule.InTransaction(delegate
            {
                foreach (string id in new[] { "p018-oldprofile", "p018-sameprofile" })
                {
                    AVFeature av = UnitOfWork.CurrentSession.Get<Agent>(id).Antivirus;
                    av.Profile = av.LoadedProfile = av.AVManager.DefaultProfile;
                    av.LoadedProfileVersion = av.Profile.Version - (id == "p018-oldprofile" ? 1 : 0);
                }
            });

            using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
                new MissingJobs().MissingProfileAssignmentJob();

            Assert.Equal(ProgressStatusType.Scheduled, Seed.Feature("p018-oldprofile").ConfigurationProgress.Status);
            Assert.NotEqual(ProgressStatusType.Scheduled, Seed.Feature("p018-sameprofile").ConfigurationProgress.Status);
        }
    }
}
