// Stand-in for Castle.Core-log4net (not served): Castle's ILogger over a log4net logger.
using System;
using System.Globalization;
using Castle.Core.Logging;
using log4net;

namespace Castle.Services.Logging.Log4netIntegration
{
    public class Log4netLogger : LevelFilteredLogger
    {
        private readonly ILog log;

        public Log4netLogger(ILog log)
            : base(log.Logger.Name, LoggerLevel.Debug)
        {
            this.log = log;
        }

        public override ILogger CreateChildLogger(string loggerName)
        {
            return new Log4netLogger(LogManager.GetLogger(log.Logger.Name + "." + loggerName));
        }

        protected override void Log(LoggerLevel loggerLevel, string loggerName, string message, Exception exception)
        {
            switch (loggerLevel)
            {
                case LoggerLevel.Fatal:
                    log.Fatal(message, exception);
                    break;
                case LoggerLevel.Error:
                    log.Error(message, exception);
                    break;
                case LoggerLevel.Warn:
                    log.Warn(message, exception);
                    break;
                case LoggerLevel.Info:
                    log.Info(message, exception);
                    break;
                default:
                    log.Debug(message, exception);
                    break;
            }
        }
    }
}
