// Stand-in for the NHibernate Profiler appender library: decides whether a logged event gets a stack trace.
namespace HibernatingRhinos.NHibernate.Profiler.Appender.StackTraceFilters
{
	public interface IStackTraceFilter
	{
		bool Applies(string loggerName, string message);
	}
}
