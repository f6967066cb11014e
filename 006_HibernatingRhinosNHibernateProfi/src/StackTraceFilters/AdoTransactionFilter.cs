/*
 * Asks for a stack trace on entries from NHibernate's ADO transaction logger, but only when
 * transaction capture is turned on in the configuration.
 */
namespace HibernatingRhinos.NHibernate.Profiler.Appender.StackTraceFilters
{
	public class AdoTransactionFilter : IStackTraceFilter
	{
		private readonly AppenderConfiguration Configuration;

		public AdoTransactionFilter(AppenderConfiguration configuration)
		{
			Configuration = configuration;
		}

		public bool Applies(string logger, string msg)
		{
			return Configuration.CaptureStackTraceForTransactions && logger == "NHibernate.Transaction.AdoTransaction";
		}
	}
}
