using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Win32;
using Pridavex.Commons.DynamicScript;
using Pridavex.Commons.DynamicScript.IfConditions;
using Pridavex.Commons.DynamicScript.ScriptActions;
using Xunit;

namespace Pridavex.Tests.P010
{
    public class DynamicScriptStepTests
    {
        public static IEnumerable<object[]> Actions()
        {
            yield return new object[] { new RunProcCommandLinux(" CreateUser ", "bob", ProcRunOption.RunOnce), ActionTypeEnum.RunProcCommandLinux, "Run Proc Command (Linux): CreateUser bob (Run once); [OS: Linux] " };
            yield return new object[] { new RunProcCommandMac("CreateUser", "bob", ProcRunOption.RunAsStartupWhenAgentStarts, true), ActionTypeEnum.RunProcCommandMac, "Run Proc Command (Mac): CreateUser bob (Run at startup when the agent starts); [OS: MacOS_X] {Continue on failure}" };
            yield return new object[] { new StopProcCommandLinux("daemon", -5), ActionTypeEnum.StopProcCommandLinux, "Stop Proc Command (Linux): daemon, Timeout 0 seconds; [OS: Linux] " };
            yield return new object[] { new StopProcCommandMac("daemon"), ActionTypeEnum.StopProcCommandMac, "Stop Proc Command (Mac): daemon, Timeout 60 seconds; [OS: MacOS_X] " };
            yield return new object[] { new WriteProcFileLinux("p", "/src/p", ProcWriteOption.SkipIfDestinationExists), ActionTypeEnum.WriteProcFileLinux, "Write Proc File (Linux): p, Source /src/p (Skip if destination exists); [OS: Linux] " };
            yield return new object[] { new WriteProcFileMac("p", "/src/p", ProcWriteOption.ForceUpdateOrLastDataBlockTransferred), ActionTypeEnum.WriteProcFileMac, "Write Proc File (Mac): p, Source /src/p (Force update); [OS: MacOS_X] " };
            yield return new object[] { new RemoveProcFileLinux("p"), ActionTypeEnum.RemoveProcFileLinux, "Remove Proc File (Linux): p; [OS: Linux] " };
            yield return new object[] { new RemoveProcFileMac("p", true), ActionTypeEnum.RemoveProcFileMac, "Remove Proc File (Mac): p; [OS: MacOS_X] {Continue on failure}" };
            yield return new object[] { new SetProcAttribute("agent.dll", "0x1002", "on"), ActionTypeEnum.SetProcAttribute, "Set Proc Attribute: agent.dll 0x1002 (on); [OS: AllOperatingSystems] " };
            yield return new object[] { new Set64bitRegistryValue(@"HKLM\Software\X\v", "7", RegistryValueKind.DWord, OSTypeEnum.Windows7), ActionTypeEnum.SetRegistryValue64bit, @"Set 64-bit Registry Value: HKLM\Software\X\v = '7' (REG_DWORD); [OS: Windows7] " };
            yield return new object[] { new SendAlert(true), ActionTypeEnum.SendAlert, "Send Alert; [OS: AllOperatingSystems] {Continue on failure}" };
            yield return new object[] { new UseCredentialExtended(""), ActionTypeEnum.UseCredentialExtended, "Use Credential Extended: Table not specified; [OS: AllOperatingSystems] " };
            yield return new object[] { new CustomFunction(17, "a", null, "", OSTypeEnum.Linux), ActionTypeEnum.ReservedInternalKServer, "CustomFunction (17): a N/A N/A; [OS: Linux] " };
            yield return new object[] { new LuaSchedule(" periodic.Minute startnow=1 "), ActionTypeEnum.LuaSchedule, "Lua schedule: periodic.Minute startnow=1; [OS: AllOperatingSystems] " };
            yield return new object[] { new ExecuteSqlNonQuery("UPDATE t SET a='x' WHERE b > 1"), ActionTypeEnum.GetVariable, "ExecuteSqlNonQuery: 'UPDATE t SET a='x' WHERE b > 1'; [OS: AllOperatingSystems] " };
            yield return new object[] { new GetVariableSqlQuery(SqlCmdType.SQLCMD, "SELECT name FROM users WHERE n < 2", "names"), ActionTypeEnum.GetVariable, "GetVariableSqlQuery: 'SELECT name FROM users WHERE n < 2' result returned in #names#; [OS: AllOperatingSystems] " };
        }

        public static IEnumerable<object[]> Conditions()
        {
            yield return new object[] { new IfCustomCondition(9, ComparatorType.GreaterThan, "x", null, ""), IfFunctionEnum.ReservedInternalKServer, "IfCustomCondition (9): > 'x' 'N/A' 'N/A'" };
            yield return new object[] { new IfTest64bitRegistryKey(@"HKLM\Software\X", ComparatorType.Absent), IfFunctionEnum.Test64bitRegistryKey, @"Test 64-bit Registry Key: 'HKLM\Software\X' Doesn't Exist" };
            yield return new object[] { new IfTestFileInDirectoryPath("a.txt", ComparatorType.EndsWith), IfFunctionEnum.TestFileInDirectoryPath, "Test File in Directory Path: 'a.txt' Ends With" };
            yield return new object[] { new IfCheckVariable("#v#", ComparatorType.Equals, "1"), IfFunctionEnum.CheckVariable, "Check Variable: '#v#' == '1'" };
            yield return new object[] { new IfUserIsLoggedIn(), IfFunctionEnum.UserIsLoggedIn, "If User is Logged In: 'Any User'" };
            yield return new object[] { new IfTrue(), IfFunctionEnum.True, "True (Always)" };
        }

        [Theory]
        [MemberData(nameof(Actions))]
        public void Action_step_maps_its_parameters_and_prints_itself(ScriptAction step, ActionTypeEnum type, string text)
        {
            Assert.Equal(type, step.ActionType);
            Assert.Equal(text, step.ToString());
        }

        [Theory]
        [MemberData(nameof(Conditions))]
        public void If_condition_maps_its_parameters_and_prints_itself(ScriptIfCondition condition, IfFunctionEnum function, string text)
        {
            Assert.Equal(function, condition.FunctionNumber);
            Assert.Equal(text, condition.ToString());
        }

        [Fact]
        public void Sql_steps_pack_the_escaped_statement_behind_the_prefix()
        {
            var query = new GetVariableSqlQuery(SqlCmdType.SQLESC, "select 'a' where x > 1", "v");
            var nonQuery = new ExecuteSqlNonQuery("DELETE FROM t WHERE n <> \"q\"");

            Assert.Equal("+++SQLESC:select &#39;a&#39; where x >> 1", query.VariableValue);
            Assert.Equal("msg+++SQLCMD:DELETE FROM t WHERE n <<>> &#34;q&#34;", nonQuery.VariableName);
        }

        [Fact]
        public void Steps_reject_parameters_their_rules_forbid()
        {
            Assert.Throws<ArgumentException>(() => new ExecuteSqlNonQuery("select 1"));
            Assert.Throws<ArgumentException>(() => new GetVariableSqlQuery(SqlCmdType.SQLCMD, " SELECT 1", "v"));
            Assert.Throws<ArgumentException>(() => new Set64bitRegistryValue("k", "v", RegistryValueKind.Unknown));
            Assert.Throws<ArgumentException>(() => new SetProcAttribute("p", "4", "v"));
            Assert.Throws<ArgumentException>(() => new UseCredentialExtended("t", OSTypeEnum.Windows98));
            Assert.Throws<InvalidEnumArgumentException>(() => new IfCustomCondition(1, ComparatorType.Exists, "", "", ""));
            Assert.Throws<InvalidEnumArgumentException>(() => new IfTestRegistryKey("k", ComparatorType.Equals));
        }
    }
}
