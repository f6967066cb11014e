using System;
using System.IO;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.Monitoring.Service.EnvironmentalCleanup
{
    /// <summary>
    /// At start, removes the graphs stored under the web folder (work\charts) more than a day ago;
    /// the web asks for them again when shown.
    /// </summary>
    public class EnvironmentCleaner : ServiceBase, IEnvironmentCleaner
    {
        private readonly IServiceContext serviceContext;
        private readonly IClock clock;

        public EnvironmentCleaner(IServiceContext serviceContext, IClock clock)
        {
            this.serviceContext = serviceContext;
            this.clock = clock;
        }

        public void CleanEnvironment()
        {
            var charts = Path.Combine(serviceContext.WebWorkFolder, "charts");
            if (!Directory.Exists(charts))
                return;
            foreach (var file in Directory.GetFiles(charts, "*.png"))
            {
                if (File.GetLastWriteTimeUtc(file) >= clock.UtcNow.AddDays(-1))
                    continue;
                try
                {
                    File.Delete(file);
                }
                catch (IOException e)
                {
                    Logger.Warn("Could not remove the old graph " + file, e);
                }
            }
        }
    }
}
