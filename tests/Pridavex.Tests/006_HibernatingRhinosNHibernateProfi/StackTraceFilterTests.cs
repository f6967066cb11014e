using HibernatingRhinos.NHibernate.Profiler.Appender;
using HibernatingRhinos.NHibernate.Profiler.Appender.StackTraceFilters;
using Xunit;

namespace Pridavex.Tests.P006
{
    public class StackTraceFilterTests
    {
        private const string CacheLoad = "assembling entity from second-level cache: [Agent#1]";
        private const string QueryCache = "returning cached query results for: sql: select 1";

        [Theory]
        [InlineData("Sql", true, "NHibernate.SQL", "select 1", true)]
        [InlineData("Sql", false, "NHibernate.SQL", "select 1", false)]
        [InlineData("Sql", true, "NHibernate.Loader", "select 1", false)]
        [InlineData("Transaction", true, "NHibernate.Transaction.AdoTransaction", "begin", true)]
        [InlineData("Transaction", false, "NHibernate.Transaction.AdoTransaction", "begin", false)]
        [InlineData("Transaction", true, "NHibernate.SQL", "begin", false)]
        [InlineData("Load", true, "NHibernate.Event.Default.DefaultLoadEventListener", CacheLoad, true)]
        [InlineData("Load", false, "NHibernate.Event.Default.DefaultLoadEventListener", CacheLoad, false)]
        [InlineData("Load", true, "NHibernate.Event.Default.DefaultLoadEventListener", "loading entity", false)]
        [InlineData("Load", true, "NHibernate.SQL", CacheLoad, false)]
        [InlineData("Query", true, "NHibernate.Cache.StandardQueryCache", QueryCache, true)]
        [InlineData("Query", false, "NHibernate.Cache.StandardQueryCache", QueryCache, false)]
        [InlineData("Query", true, "NHibernate.Cache.StandardQueryCache", "checking cached query results", false)]
        [InlineData("Query", true, "NHibernate.SQL", QueryCache, false)]
        public void FilterAppliesOnlyWithItsFlagToItsLoggerAndMessage(string filter, bool flag, string logger, string message, bool expected)
        {
            var config = new AppenderConfiguration
            {
                CaptureStackTraceForSql = flag && filter == "Sql",
                CaptureStackTraceForTransactions = flag && filter == "Transaction",
                CaptureStackTraceFor2ndLevelCache = flag && (filter == "Load" || filter == "Query")
            };
            IStackTraceFilter f = filter == "Sql" ? new SqlFilter(config)
                : filter == "Transaction" ? new AdoTransactionFilter(config)
                : filter == "Load" ? (IStackTraceFilter)new DefaultLoadEventListenerFilter(config)
                : new StandardQueryCacheFilter(config);

            Assert.Equal(expected, f.Applies(logger, message));
        }
    }
}
