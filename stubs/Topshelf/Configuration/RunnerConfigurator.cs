// Stand-in for Topshelf 1.x: collects the configuration; Run starts the services in the console and stops
// them when standard input closes or on Ctrl-C.
using System;
using System.Collections.Generic;
using System.Threading;
using Topshelf.Internal;

namespace Topshelf.Configuration
{
    public class RunnerConfigurator : IRunnerConfigurator, IRunConfiguration, IServiceCoordinator
    {
        private readonly List<Action<IServiceCoordinator>> beforeStarting = new List<Action<IServiceCoordinator>>();
        private readonly List<string> dependencies = new List<string>();
        private readonly List<IHostedService> services = new List<IHostedService>();
        private string serviceName;
        private string displayName;
        private string description;
        private bool runAsLocalSystem;

        private RunnerConfigurator()
        {
        }

        public static IRunConfiguration New(Action<IRunnerConfigurator> configure)
        {
            var configurator = new RunnerConfigurator();
            configure(configurator);
            return configurator;
        }

        public void SetServiceName(string name)
        {
            serviceName = name;
        }

        public void SetDisplayName(string name)
        {
            displayName = name;
        }

        public void SetDescription(string description)
        {
            this.description = description;
        }

        public void DependencyOnMsmq()
        {
            DependsOn("MSMQ");
        }

        public void DependsOn(string serviceName)
        {
            dependencies.Add(serviceName);
        }

        public void RunAsLocalSystem()
        {
            runAsLocalSystem = true;
        }

        public void BeforeStartingServices(Action<IServiceCoordinator> action)
        {
            beforeStarting.Add(action);
        }

        public void ConfigureService<TService>(string name, Action<IServiceConfigurator<TService>> configure)
        {
            var service = new ServiceConfigurator<TService>(name);
            configure(service);
            services.Add(service);
        }

        internal void Run()
        {
            Console.WriteLine("{0} ({1}) runs in the console; close standard input or press Ctrl-C to stop it.",
                displayName ?? serviceName, serviceName);
            foreach (var action in beforeStarting)
                action(this);

            var stopping = new ManualResetEvent(false);
            ConsoleCancelEventHandler onCancel = (sender, e) =>
            {
                e.Cancel = true;
                stopping.Set();
            };
            Console.CancelKeyPress += onCancel;
            var stdinWatcher = new Thread(() =>
            {
                while (Console.In.ReadLine() != null)
                {
                }
                stopping.Set();
            });
            stdinWatcher.IsBackground = true;

            var started = new List<IHostedService>();
            try
            {
                foreach (var service in services)
                {
                    service.Start();
                    started.Add(service);
                }
                stdinWatcher.Start();
                stopping.WaitOne();
            }
            finally
            {
                Console.CancelKeyPress -= onCancel;
                started.Reverse();
                foreach (var service in started)
                    service.Stop();
            }
        }
    }
}
