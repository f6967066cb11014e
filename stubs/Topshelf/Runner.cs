// Stand-in for Topshelf 1.x: hosts the configured services in the console (no Windows service manager here).
using Topshelf.Configuration;

namespace Topshelf
{
    public static class Runner
    {
        public static void Host(IRunConfiguration configuration, string[] args)
        {
            ((RunnerConfigurator)configuration).Run();
        }
    }
}
