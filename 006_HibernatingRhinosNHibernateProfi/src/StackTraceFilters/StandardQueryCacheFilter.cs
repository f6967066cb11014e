/*
 * Asks for a stack trace when the standard query cache logs that it is returning cached results
 * and second-level cache capture is enabled.
 */
namespace HibernatingRhinos.NHibernate.Profiler.Appender.StackTraceFilters
{
	public class StandardQueryCacheFilter : IStackTraceFilter
	{
		private readonly AppenderConfiguration Configuration;

		public StandardQueryCacheFilter(AppenderConfiguration configuration)
		{
			Configuration = configuration;
		}

		public bool Applies(string logger, string msg)
		{
			// Uses the same setting as the load listener filter, so one switch covers both entity
			// and query cache hits.
			return Configuration.CaptureStackTraceFor2ndLevelCache &&
			       logger == "NHibernate.Cache.StandardQueryCache" &&
			       msg.StartsWith("returning cached query results for: sql: ");
		}
	}
}
