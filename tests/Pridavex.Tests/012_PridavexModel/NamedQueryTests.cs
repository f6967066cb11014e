using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NHibernate;
using NHibernate.Engine;
using NHibernate.Engine.Query;
using Xunit;

namespace Pridavex.Tests.P012
{
    [Collection(AntivirusSqliteCollection.Name)]
    public class NamedQueryTests
    {
        private readonly AntivirusSqliteFixture fixture;

        public NamedQueryTests(AntivirusSqliteFixture fixture)
        {
            this.fixture = fixture;
        }

        private static readonly string[] SqlServerOnly =
        {
            "LicenseExpiringSoon", // SQL written for SQL Server: dateadd/getdate, which SQLite lacks
            "AutoExtendLicenses", // SQL written for SQL Server: dateadd/getdate, which SQLite lacks
            "DeleteOldAVHistoricalThreat", // SQL written for SQL Server: dateadd/getutcdate, which SQLite lacks
        };

        private static object PlainValue(Type type)
        {
            if (type == null || type == typeof(object)) return 1;
            if (type == typeof(string)) return "1";
            if (type == typeof(DateTime)) return DateTime.Now;
            if (type == typeof(Guid)) return Guid.NewGuid();
            if (type.IsEnum) return Enum.GetValues(type).GetValue(0);
            return Convert.ChangeType(1, Nullable.GetUnderlyingType(type) ?? type);
        }

        [Fact]
        public void EveryNamedQuery_RunsOnTheSchemaFromTheMappings()
        {
            IEnumerable<KeyValuePair<string, NamedQueryDefinition>> queries = fixture.Configuration.NamedQueries
                .Concat(fixture.Configuration.NamedSQLQueries.Select(q => new KeyValuePair<string, NamedQueryDefinition>(q.Key, q.Value)))
                .Where(q => !SqlServerOnly.Contains(q.Key));
            QueryPlanCache plans = ((ISessionFactoryImplementor)fixture.Factory).QueryPlanCache;
            List<string> failures = new List<string>();
            foreach (KeyValuePair<string, NamedQueryDefinition> named in queries)
            {
                ParameterMetadata parameters = named.Value is NamedSQLQueryDefinition
                    ? plans.GetSQLParameterMetadata(named.Value.QueryString)
                    : plans.GetHQLQueryPlan(named.Value.QueryString, false, new Dictionary<string, IFilter>()).ParameterMetadata;
                using (ISession session = fixture.Factory.OpenSession())
                using (ITransaction tx = session.BeginTransaction())
                {
                    try
                    {
                        IQuery query = session.GetNamedQuery(named.Key);
                        foreach (string name in query.NamedParameters)
                        {
                            object value = PlainValue(parameters.GetNamedParameterExpectedType(name)?.ReturnedClass);
                            if (Regex.IsMatch(named.Value.QueryString, @"in\s*\(\s*:" + name + @"\s*\)", RegexOptions.IgnoreCase))
                                query.SetParameterList(name, new[] { value });
                            else
                                query.SetParameter(name, value);
                        }
                        if (Regex.IsMatch(named.Value.QueryString, @"^\s*(select|from)\b", RegexOptions.IgnoreCase))
                            query.List();
                        else
                            query.ExecuteUpdate();
                    }
                    catch (Exception e)
                    {
                        failures.Add(named.Key + ": " + (e.InnerException ?? e).Message);
                    }
                    tx.Rollback();
                }
            }
            Assert.True(queries.Count() > 40);
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
