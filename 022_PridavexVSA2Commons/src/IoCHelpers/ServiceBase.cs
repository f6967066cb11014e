using Castle.Core.Logging;

namespace Pridavex.VSA2.Commons.IoCHelpers
{
    public class ServiceBase
    {
        private ILogger logger = NullLogger.Instance;

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }
    }
}
