using System;
using System.Linq;
using Pridavex.VSA2.ScriptBuilding;
using Pridavex.VSA2.ScriptBuilding.Actions;
using Pridavex.VSA2.ScriptBuilding.Fluent;
using Pridavex.VSA2.ScriptBuilding.IfConditions;
using Xunit;

namespace Pridavex.Tests.P024
{
    public class ScriptBuildingTests
    {
        private static string[] Lines(AgentProcedure p)
        {
            return p.ToFormattedString().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Skip(2).ToArray();
        }

        [Fact]
        public void HandBuiltProcedureListsItsConditionThenAndElseSteps()
        {
            var procedure = new AgentProcedure(7, "Check")
                .If(new IfFileExistsCondition(@"c:\a.txt"))
                .Then().Add(new PauseAction(5)).Add(new WriteLogEntryAction("found"), true)
                .Else().Add(new WriteLogEntryAction("missing"));

            Assert.Equal(new[] { @"IF File 'c:\a.txt' Exists", "THEN ", "    1) PauseAction for 5 seconds",
                "    2) Write log entry 'found'", "ELSE ", "    1) Write log entry 'missing'" }, Lines(procedure));
        }

        [Fact]
        public void FluentSubWithAnIfBecomesACallToATestScriptHoldingBothBranches()
        {
            AgentProcedure[] scripts = new BuildRoot().Sub(100, "Deploy")
                .Log("start")
                .If(Is.FileAt(@"c:\a.txt"))
                    .Log("then")
                .Else
                    .Log("else")
                .EndIf
                .Pause(1)
                .EndScript().ListScripts();

            Assert.Equal(new[] { "IF True (Always)", "THEN ", "    1) Write log entry 'start'",
                "    2) Execute script 'Deploy/If_1.A' immediately[If]", "    3) PauseAction for 1 seconds" },
                Lines(scripts.Single(s => s.Id == 100)));
            Assert.Equal(new[] { @"IF File 'c:\a.txt' Exists", "THEN ", "    1) Write log entry 'then'", "ELSE ", "    1) Write log entry 'else'" },
                Lines(scripts.Single(s => s.Name == "Deploy/If_1.A")));
        }

        [Fact]
        public void NotPutsTheThenStepsOnTheTestsElseBranch()
        {
            AgentProcedure script = new BuildRoot().Sub(200, "Start")
                .If(!Is.ServiceRunning("svc")).Log("starting").EndIf
                .EndScript().ListScripts().Single();

            Assert.Equal(200, script.Id);
            Assert.Empty(script.Actions);
            Assert.Equal("Write log entry 'starting'", script.ElseActions.Single().ToString());
        }

        [Fact]
        public void AndedTestsAreChainedSoTheFirstCallsTheSecond()
        {
            AgentProcedure[] scripts = new BuildRoot().Sub(300, "Both")
                .Log("begin")
                .If(Is.FileAt(@"c:\a.txt") & Get.Var("ver") == "2").Log("then").EndIf
                .EndScript().ListScripts();

            AgentProcedure first = scripts.Single(s => s.Name == "Both/If_1.A");
            AgentProcedure second = scripts.Single(s => s.Name == "Both/If_1.B");
            Assert.Same(second, ((ExecuteScriptAction)first.Actions.Single()).TargetAgentProcedure);
            Assert.Equal("Write log entry 'then'", second.Actions.Single().ToString());
        }

        [Fact]
        public void ComparisonsBecomeTheMatchingAgentTests()
        {
            Assert.Equal("Variable 'v' Doesn't Exist", (Get.Var("v") == "").ToString());
            Assert.Equal("Variable 'v' > '3'", (Get.Var("v") > 3).ToString());
            Assert.Equal(@"Reg Key 'HKLM\k' Exists", (Get.Reg(@"HKLM\k") != "").ToString());
            Assert.Equal("Or (NOT (File 'a' Exists), NOT (Variable 'v' == '1'))", (!(Is.FileAt("a") & Get.Var("v") == "1")).ToString());
        }

        [Fact]
        public void TwoComparisonsOfOneFunctionKeepTheirOwnTests()
        {
            ComparableFunction version = Get.Var("ver");
            Assert.Equal("And (Variable 'ver' > '1', Variable 'ver' < '5')", (version > 1 & version < 5).ToString());

            ComparableFunction key = Get.Reg(@"HKLM\k");
            Assert.Equal(@"Or (Reg Key 'HKLM\k' Exists, Registry Value 'HKLM\k' == '2')", (key == "" | key == "2").ToString());
        }

        [Fact]
        public void ComparisonsHandOnOnlyTheVariablesTheyDefine()
        {
            ComparableFunction sql = Get.SQL("select 1");
            Assert.Same((DefineVariableBaseAction)sql, sql.Contains("x").ImplicitlyDefinedVars.Single());

            ComparableFunction left = Get.SQL("select 2");
            Assert.Equal(2, (left == Get.SQL("select 3")).ImplicitlyDefinedVars.Count);
            Assert.Same((DefineVariableBaseAction)left, (left == "4").ImplicitlyDefinedVars.Single());
        }

        [Fact]
        public void CallbackPageIsStillFoundAfterAStepIsAdded()
        {
            var procedure = new AgentProcedure(400, "Notify").RegisterCallbackPage(Callback.OnDone, "done.asp");
            AgentProcedureCallbackEntry page = procedure.ScriptCallbackPages.Single();
            procedure.Add(new PauseAction(1));
            Assert.True(procedure.ScriptCallbackPages.Contains(page));
        }

        [Fact]
        public void ElseAndEndIfOutsideAnIfAreRejected()
        {
            CodeBlockBuilder sub = new BuildRoot().Sub(1, "S");
            Assert.Throws<Exception>(() => sub.Else);
            Assert.Throws<Exception>(() => sub.EndIf);
            Assert.Throws<Exception>(() => sub.If(Is.UserLoggedIn()).Else.Else);
        }
    }
}
