using System;
using System.IO;
using System.Linq;
using System.Xml;
using NHibernate.Criterion;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Model.Query;
using Pridavex.Model.Scripting;
using Pridavex.Model.Scripting.Builder;
using Xunit;

namespace Pridavex.Tests.P012
{
    public class QueryBuilderTests
    {
        [Fact]
        public void GeneratedClassesBuildOneCriteriaWithJoinOrderAndProjection()
        {
            DetachedCriteria crit = Where.AVFeature.InstallStatus == InstallStatusType.Installed
                                    && Where.AVFeature.Agent.Name == "x";
            crit.AddOrder(OrderBy.AVFeature.LastScan.Desc);
            crit.SetProjection(ProjectBy.AVFeature.LastScan);

            Assert.NotNull(crit.GetCriteriaByPath("Agent"));
            string text = crit.ToString();
            Assert.Contains("InstallStatus = ", text);
            Assert.Contains("Name = ", text);
            Assert.Contains("LastScan desc", text);
        }

        [Fact]
        public void IdEqualityOnAnAssociationStaysOnTheOwnerWithoutAJoin()
        {
            DetachedCriteria crit = Where.AVFeature.Profile.Id == 5;

            Assert.Null(crit.GetCriteriaByPath("Profile"));
            Assert.Contains("Profile.Id = 5", crit.ToString());
        }

        [Fact]
        public void OrAcrossDifferentAssociationPathsIsRefused()
        {
            Assert.Throws<InvalidOperationException>(() => Where.AVFeature.IsActivated == true || Where.AVFeature.Agent.Name == "x");
        }
    }

    public class ScriptBuilderTests
    {
        [Fact]
        public void BuildRootTurnsASubIntoAScriptWithItsSteps()
        {
            var root = new BuildRoot();
            root.Sub(1500, "My Sub").SetDriverVars().WriteDriverFiles().EndSub();

            Script script = root.ListScripts().Single(s => s.Id == 1500);
            Assert.Equal("My Sub", script.Name);
            Assert.NotEmpty(script.Actions);
        }

        [Fact]
        public void TwoComparisonsOfOneFunctionKeepTheirOwnTests()
        {
            ComparableFunction version = Get.SQL("select 1");
            ConditionBuilder both = version > 1 & version < 5;
            Assert.Equal(ScriptIfCondition.ComparatorType.GreaterThan, ((ConditionTest)both.Left).IfTest.Comparator);
            Assert.Equal(ScriptIfCondition.ComparatorType.LessThan, ((ConditionTest)both.Right).IfTest.Comparator);

            ComparableFunction key = Get.Reg(@"HKLM\k");
            ConditionBuilder either = key == "" | key == "2";
            Assert.IsType<IfRegistryKeyExists>(((ConditionTest)either.Left).IfTest);
            Assert.Equal("2", Assert.IsType<IfRegistryValue>(((ConditionTest)either.Right).IfTest).CompareToValue);
        }

        [Fact]
        public void ComparisonsHandOnOnlyTheVariablesTheyDefine()
        {
            ComparableFunction sql = Get.SQL("select 1");
            Assert.Same((DefineVariableBase)sql, sql.Contains("x").ImplicitlyDefinedVars.Single());

            ComparableFunction left = Get.SQL("select 2");
            Assert.Equal(2, (left == Get.SQL("select 3")).ImplicitlyDefinedVars.Count);
            Assert.Same((DefineVariableBase)left, (left == "4").ImplicitlyDefinedVars.Single());
        }

        [Fact]
        public void CallbackPageKeepsItsHashWhenItsScriptGrows()
        {
            Script script = new Script(1600, "Notify").RegisterCallbackPage(Callback.OnDone, "done.asp");
            ScriptCallbackPage page = script.ScriptCallbackPages.Single();
            int hash = page.GetHashCode();
            script.Add(new Pause(1));
            Assert.Equal(hash, page.GetHashCode());
            Assert.True(script.ScriptCallbackPages.Contains(page));
        }
    }

    public class ProfileXmlTests
    {
        [Fact]
        public void ProfileIsWrittenAsTheXmlSentToAgents()
        {
            var profile = new AVProfile { Id = 7, Name = "Servers" };
            var text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
            {
                profile.WriteXml(writer);
            }

            var doc = new XmlDocument();
            doc.LoadXml(text.ToString());
            Assert.Equal("7", doc.DocumentElement.GetAttribute("Id"));
            Assert.Equal("Servers", doc.DocumentElement.GetAttribute("Name"));
            Assert.NotNull(doc.DocumentElement.SelectSingleNode("QuarantineSettings"));
        }

        [Fact]
        public void UpdateSettingsCopyKeepsTheServer()
        {
            var settings = new AVUpdateSettings { UpdateUrl = "http://updates.local/" };
            Assert.Equal("http://updates.local/", settings.Clone().UpdateUrl);
        }
    }

    public class FilterSpecificationTests
    {
        [Fact]
        public void EventFilterWithOneCategoryKeepsOnlyItsCodes()
        {
            var spec = new EventFilterSpecification();
            spec.DisableAll();
            Assert.Empty(spec.CombinedCodes);

            spec.EnableConfigure = true;
            Assert.Contains(AVClientEventCode.ConfigLoaded, spec.CombinedCodes);
            Assert.DoesNotContain(AVClientEventCode.ErrorStartingService, spec.CombinedCodes);
        }

        [Fact]
        public void ThreatFilterSelectsAndUnselectsActions()
        {
            var spec = new ThreatFilterSpecification();
            spec.SetActionContains(ResolutionActionType.Heal, false);
            Assert.DoesNotContain(ResolutionActionType.Heal, spec.Actions);
            spec.SetActionContains(ResolutionActionType.Heal, true);
            Assert.Contains(ResolutionActionType.Heal, spec.Actions);
        }
    }

    public class AlarmRuleTests
    {
        [Theory]
        [InlineData(typeof(DefinitionUpdatedAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ProtectionDisabledAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ProtectionEnabledAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(RebootRequiredAlarmRule), AVClientEventCode.RebootNeeded)]
        [InlineData(typeof(RemovedByUserAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ScheduledScanCompletedAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ScheduledScanDidNotCompleteAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ServiceErrorAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ThreatCleanFailedAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ThreatCleanedAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ThreatDeleteFailedAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ThreatDeletedAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ThreatHealedAlarmRule), AVClientEventCode.ThreatHealed)]
        [InlineData(typeof(ThreatMoveToQuarantineFailedAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ThreatMovedToQuarantineAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ThreatRestoreFailedAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(ThreatRestoredAlarmRule), AVClientEventCode.ConfigChanged)]
        [InlineData(typeof(VirusDetectedAlarmRule), AVClientEventCode.ConfigChanged)]
        public void ClientEventBecomesAnAlarmForTheAssignedSet(Type ruleType, AVClientEventCode code)
        {
            var agent = new Agent { FullName = "pc1.group" };
            var feature = new AVFeature(agent);
            var clientEvent = new AVClientEvent(feature, DateTime.Now, code, false, "m1", "m2", "m3");
            var assignment = new AVAlarmSetAssignment { AlarmSet = new AVAlarmSet { Name = "Default" }, Agent = agent };

            var rule = (IAVAlarmRule)Activator.CreateInstance(ruleType);
            AVAlarmInformation info = rule.ProcessEventCode(clientEvent, assignment);

            Assert.Contains("Default", info.Subject);
            Assert.Contains("pc1.group", info.Message + info.Subject);
            Assert.False(string.IsNullOrEmpty(info.AlarmType));
        }
    }
}
