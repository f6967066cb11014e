// Stand-in for Topshelf 1.x: how one service is created, started and stopped.
using System;
using Microsoft.Practices.ServiceLocation;

namespace Topshelf.Configuration
{
    public interface IServiceConfigurator<TService>
    {
        void WhenStarted(Action<TService> start);

        void WhenStopped(Action<TService> stop);

        void CreateServiceLocator(Func<IServiceLocator> createLocator);
    }
}
