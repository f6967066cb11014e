// Stand-in for Castle.Core-log4net (not served): the logger factory Windsor's LoggingFacility loads by name for
// LoggerImplementation.Log4net; it reads log4net's configuration from the application's configuration file.
using System;
using System.IO;
using Castle.Core.Logging;
using log4net;
using log4net.Config;

namespace Castle.Services.Logging.Log4netIntegration
{
    public class Log4netFactory : AbstractLoggerFactory
    {
        public Log4netFactory()
        {
            XmlConfigurator.Configure();
        }

        public Log4netFactory(string configFile)
        {
            XmlConfigurator.ConfigureAndWatch(GetConfigFile(configFile));
        }

        public override ILogger Create(string name)
        {
            return new Log4netLogger(LogManager.GetLogger(name));
        }

        public override ILogger Create(string name, LoggerLevel level)
        {
            throw new NotSupportedException("The logging level is set in log4net's configuration");
        }
    }
}
