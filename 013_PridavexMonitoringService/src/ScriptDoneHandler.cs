/*
 * Logs each ScriptCompleted message with its script id and success flag; it keeps no state and
 * sends nothing back.
 */
namespace Pridavex.Monitoring.Service {
    using Castle.Core.Logging;
    using Pridavex.VSA2.Model.Messages;
    using Pridavex.SimpleServiceBus;
    using Rhino.ServiceBus;

    public class ScriptDoneHandler : Consumes<ScriptCompleted> {
        ILogger logger = NullLogger.Instance;

        public ILogger Logger {
            get{ return logger;}
            set{logger=value;}
        }

        public void Consume(ScriptCompleted message) {
            logger.InfoFormat("Script {0} completion success = {1}",
                message.ScriptId, message.Succeeded);
        }
    }
}
