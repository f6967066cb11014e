// Stand-in for Topshelf 1.x: what a program says about its service and how to run it.
using System;
using Topshelf.Internal;

namespace Topshelf.Configuration
{
    public interface IRunnerConfigurator
    {
        void SetServiceName(string name);

        void SetDisplayName(string name);

        void SetDescription(string description);

        void DependencyOnMsmq();

        void DependsOn(string serviceName);

        void RunAsLocalSystem();

        void BeforeStartingServices(Action<IServiceCoordinator> action);

        void ConfigureService<TService>(string name, Action<IServiceConfigurator<TService>> configure);
    }
}
