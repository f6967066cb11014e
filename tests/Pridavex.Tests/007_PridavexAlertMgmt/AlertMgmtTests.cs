using System;
using System.Configuration;
using System.Data.SqlClient;
using Pridavex.AlertMgmt;
using Pridavex.Commons.DataAccess.ADO;
using Pridavex.Commons.Utility.ConnectionString;
using Xunit;

namespace Pridavex.Tests.P007
{
    [Collection("P010 configuration")]
    public class AlertMgmtTests
    {
        private class NoServer : IConnectionInfoBuilder
        {
            // A port on this machine nothing listens on: no SQL Server answers.
            public string ConnectionString
            {
                get { return "Data Source=127.0.0.1,1;Initial Catalog=ksubscribers;Integrated Security=false;User ID=u;Password=p;Connect Timeout=2"; }
            }
        }

        [Fact]
        public void Template_parameters_are_upserted_by_name_in_order_for_the_message_substitution()
        {
            var templateParams = new TemplateParameters();

            AlertHelpers.AddTemplateParameter(templateParams, "vn", "W32/Test");
            AlertHelpers.AddTemplateParameter(templateParams, " pd ", "2020-01-01");
            AlertHelpers.AddTemplateParameter(templateParams, "vn", "W32/Other");
            var ordered = AlertHelpers.GetOrderedTemplateParametersList(templateParams);

            Assert.Equal(2, templateParams.Count);
            Assert.Equal("<pd>", ordered[0].ParamName);
            Assert.Equal("2020-01-01", ordered[0].Value);
            Assert.Equal("<vn>", ordered[1].ParamName);
            Assert.Equal("W32/Other", ordered[1].Value);
        }

        [Fact]
        public void CreateAgentAlert_rejects_a_bad_agent_guid_before_any_database_call()
        {
            Assert.Throws<ArgumentException>(() => AlertUtil.CreateAgentAlert(452, "12ab", true, false, 0, "0", false, null));
        }

        [Fact]
        public void Creating_alerts_goes_to_the_registration_procedure_and_fails_plainly_without_a_server()
        {
            // No connection configured: the configuration error names the missing entry.
            var noConfig = Assert.Throws<ConfigurationErrorsException>(() => AlertUtil.CreateAgentAlert(452, "12345", true, false, 0, "0", false, null));
            Assert.Contains("ksubscribers", noConfig.Message);

            ADOGateway.ConnectionInfoBuilder = new NoServer();
            try
            {
                Assert.Throws<SqlException>(() => AlertUtil.CreateSystemAlert(460, "1", 7, "", false, null));
            }
            finally
            {
                ADOGateway.ConnectionInfoBuilder = null;
            }
        }
    }
}
