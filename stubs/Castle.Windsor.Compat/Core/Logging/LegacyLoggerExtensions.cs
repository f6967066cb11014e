// Shim: Castle.Core 2.x ILogger took a format and its arguments in Debug/Info/Error; Castle.Core 3.3 names
// these DebugFormat/InfoFormat/ErrorFormat. In the global namespace so that every caller sees them, also
// those that reach a logger through an inherited Logger property without importing Castle.Core.Logging.
using Castle.Core.Logging;

public static class LegacyLoggerExtensions
{
    public static void Debug(this ILogger logger, string format, params object[] args)
    {
        logger.DebugFormat(format, args);
    }

    public static void Info(this ILogger logger, string format, params object[] args)
    {
        logger.InfoFormat(format, args);
    }

    public static void Error(this ILogger logger, string format, params object[] args)
    {
        logger.ErrorFormat(format, args);
    }
}
