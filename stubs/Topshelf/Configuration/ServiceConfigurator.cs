// Stand-in for Topshelf 1.x: gets the service by its name from the service locator, then runs the start and
// stop actions on it.
using System;
using Microsoft.Practices.ServiceLocation;

namespace Topshelf.Configuration
{
    internal class ServiceConfigurator<TService> : IServiceConfigurator<TService>, IHostedService
    {
        private readonly string name;
        private Action<TService> start;
        private Action<TService> stop;
        private Func<IServiceLocator> createLocator;
        private TService service;
        private bool started;

        public ServiceConfigurator(string name)
        {
            this.name = name;
        }

        public void WhenStarted(Action<TService> start)
        {
            this.start = start;
        }

        public void WhenStopped(Action<TService> stop)
        {
            this.stop = stop;
        }

        public void CreateServiceLocator(Func<IServiceLocator> createLocator)
        {
            this.createLocator = createLocator;
        }

        public void Start()
        {
            if (createLocator == null)
                throw new InvalidOperationException("Service " + name + " has no service locator configured.");
            service = createLocator().GetInstance<TService>(name);
            if (start != null)
                start(service);
            started = true;
        }

        public void Stop()
        {
            if (started && stop != null)
                stop(service);
            started = false;
        }
    }
}
