using System;
using System.CodeDom.Compiler;
using System.Data;
using System.IO;
using Microsoft.CSharp;
using Xunit;

namespace Pridavex.Tests.P031
{
    public class KndUtilTests : IClassFixture<KndUtilDomain>
    {
        private readonly KndUtilDomain knd;

        public KndUtilTests(KndUtilDomain knd)
        {
            this.knd = knd;
        }

        [Fact]
        public void No_or_unknown_command_prints_the_usage_of_every_plugin_and_fails()
        {
            string none, unknown;
            Assert.Equal(-1, knd.Run(out none));
            Assert.Equal(-1, knd.Run(out unknown, "NoSuchCommand"));
            Assert.Equal(none, unknown);
            foreach (var key in new[] { "IsDatabaseAvailable", "MigrateClassifications", "ForceCollectorHotfix", "DropSagas",
                                        "ForceSync", "RegisterExtension", "DeletePartition", "ScheduleScript" })
                Assert.Contains(Environment.NewLine + key + Environment.NewLine, none);
        }

        // a Pridavex dll beside the exe whose types cannot load (their base class's assembly is not there)
        [Fact]
        public void A_Pridavex_dll_whose_types_fail_to_load_leaves_the_plugins_working()
        {
            var missing = Path.Combine(knd.Root, "Pridavex.Missing.dll");
            var compiler = new CSharpCodeProvider();
            compiler.CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = missing }, "public class A {}");
            compiler.CompileAssemblyFromSource(new CompilerParameters(new[] { missing }, Path.Combine(knd.Folder, "Pridavex.Broken.dll")), "public class B : A {}");
            string output;
            Assert.Equal(-1, knd.Run(out output, "NoSuchCommand"));
            Assert.Contains(Environment.NewLine + "MigrateClassifications" + Environment.NewLine, output);
        }

        [Fact]
        public void MigrateClassifications_seeds_partition_1_on_the_SQLite_database_of_properties_txt()
        {
            string output;
            Assert.Equal(0, knd.Run(out output, "MigrateClassifications"));
            Assert.Contains("Wheeee!", output);
            var type = Type.GetType("Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite");
            using (var connection = (IDbConnection)Activator.CreateInstance(type, "Data Source=" + Path.Combine(knd.Folder, "knd.db")))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "select count(*) from Classifications";
                Assert.True(Convert.ToInt32(command.ExecuteScalar()) > 0);
            }
        }

        // the commands that open SqlConnection on "ksubscribers" themselves: no SQL Server answers here
        [Theory]
        [InlineData("DropSagas", "Deleting All Rows from advmon.InstallationSagas")]
        [InlineData("ForceSync", "Executing Sproc: advmon.PublishMessage")]
        [InlineData("DeletePartition 7", "Executing Sproc: advmon.DeletePartition")]
        [InlineData("ScheduleScript 12 345", "ScriptScheduler.ScheduleScript")]
        public void SQL_Server_commands_reach_the_database_and_report_its_failure(string commandLine, string reached)
        {
            string output;
            Assert.Equal(-1, knd.Run(out output, commandLine.Split(' ')));
            Assert.Contains(reached, output);
            Assert.Contains("System.Data.SqlClient.SqlException", output);
        }

        [Fact]
        public void RegisterExtension_finds_no_IIS_and_fails_plainly()
        {
            string output;
            Assert.Equal(-1, knd.Run(out output, "RegisterExtension", "MvcControllers"));
            Assert.Contains("IIS Version Unsupported. Only support major versions 6 and 7. Version reported: 0.0", output);
        }
    }
}
