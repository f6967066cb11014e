// Stand-in for the NHibernate Profiler appender library: the settings its stack-trace filters read.
namespace HibernatingRhinos.NHibernate.Profiler.Appender
{
	public class AppenderConfiguration
	{
		public bool CaptureStackTraceForSql { get; set; }

		public bool CaptureStackTraceForTransactions { get; set; }

		public bool CaptureStackTraceFor2ndLevelCache { get; set; }
	}
}
