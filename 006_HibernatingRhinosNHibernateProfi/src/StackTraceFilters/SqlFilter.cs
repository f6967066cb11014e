/*
 * Asks for a stack trace on every entry from the NHibernate.SQL logger while SQL capture is
 * enabled; the message text is ignored.
 */
namespace HibernatingRhinos.NHibernate.Profiler.Appender.StackTraceFilters
{
	public class SqlFilter : IStackTraceFilter
	{
		private readonly AppenderConfiguration Configuration;

		public SqlFilter(AppenderConfiguration configuration)
		{
			Configuration = configuration;
		}

		public bool Applies(string logger, string msg)
		{
			return Configuration.CaptureStackTraceForSql && logger == "NHibernate.SQL";
		}
	}
}
