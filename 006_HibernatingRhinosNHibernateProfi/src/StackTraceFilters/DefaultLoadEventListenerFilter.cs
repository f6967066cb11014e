/*
 * Asks for a stack trace when an entity is assembled from the second-level cache and capture for
 * that cache is enabled.
 */
namespace HibernatingRhinos.NHibernate.Profiler.Appender.StackTraceFilters
{
	public class DefaultLoadEventListenerFilter : IStackTraceFilter
	{
		private readonly AppenderConfiguration Configuration;

		public DefaultLoadEventListenerFilter(AppenderConfiguration configuration)
		{
			Configuration = configuration;
		}

		public bool Applies(string logger, string msg)
		{
			// The message prefix is tested last, so msg is only read, and must be non-null, once
			// the setting and logger name match.
			return Configuration.CaptureStackTraceFor2ndLevelCache &&
			       logger == "NHibernate.Event.Default.DefaultLoadEventListener" &&
			       msg.StartsWith("assembling entity from second-level cache: [");
		}
	}
}
