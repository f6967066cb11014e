using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Castle.Core.Configuration;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Pridavex.Collector.Transport;
using Pridavex.SimpleServiceBus;
using Pridavex.SimpleServiceBus.Transport;
using ProtoBuf;
using Rhino.ServiceBus;
using Rhino.ServiceBus.Impl;
using Xunit;

namespace Pridavex.Tests.P019
{
    public class SimpleServiceBusTests : IDisposable
    {
        [ProtoContract]
        public class Ping
        {
            [ProtoMember(1)]
            public string Text { get; set; }
        }

        public class PingConsumer : Consumes<Ping>
        {
            public static readonly BlockingCollection<Ping> Received = new BlockingCollection<Ping>();

            public void Consume(Ping message)
            {
                Received.Add(message);
            }
        }

        public class RouteRecorder : ConsumerOf<RouteToAgent>
        {
            public static readonly BlockingCollection<RouteToAgent> Received = new BlockingCollection<RouteToAgent>();

            public void Consume(RouteToAgent message)
            {
                Received.Add(message);
            }
        }

        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly WindsorContainer service;
        private readonly WindsorContainer router;

        public SimpleServiceBusTests()
        {
            // the discovery service's bus and the agent router's bus, each on its own queue
            service = Container("service",
                "Pridavex.SimpleServiceBus", "msmq://localhost/p019-router-" + id,
                "Pridavex.Tests.P019", "msmq://localhost/p019-service-" + id);
            service.Register(
                Component.For<ISimpleServiceBus>().ImplementedBy<SimpleRhinoServiceBus>().LifeStyle.Singleton,
                Classes.FromThisAssembly().BasedOn(typeof(ConsumerOf<>)).If(t => t == typeof(PingConsumer)).LifestyleTransient());
            router = Container("router");
            router.Register(Component.For<ConsumerOf<RouteToAgent>>().ImplementedBy<RouteRecorder>().LifeStyle.Transient);
        }

        // the facility's configuration as the "rhino.esb" element of the container's configuration file gives it
        private WindsorContainer Container(string queue, params string[] owners)
        {
            var config = new MutableConfiguration("facility");
            config.CreateChild("bus").Attribute("endpoint", "msmq://localhost/p019-" + queue + "-" + id).Attribute("threadCount", "1");
            var messages = config.CreateChild("messages");
            for (var i = 0; i < owners.Length; i += 2)
                messages.CreateChild("add").Attribute("name", owners[i]).Attribute("endpoint", owners[i + 1]);
            var container = new WindsorContainer();
            container.Kernel.ConfigurationStore.AddFacilityConfiguration("rhino.esb", config);
#pragma warning disable 618
            container.AddFacility("rhino.esb", new RhinoServiceBusFacility());
#pragma warning restore 618
            return container;
        }

        public void Dispose()
        {
            service.Resolve<IStartableServiceBus>().Dispose();
            router.Resolve<IStartableServiceBus>().Dispose();
            service.Dispose();
            router.Dispose();
            foreach (var queue in new[] { "service", "router" })
            {
                var path = Path.Combine(Environment.GetEnvironmentVariable("MSMQ_FOLDER_ROOT") ?? Path.Combine(Path.GetTempPath(), "msmq"), "localhost", "p019-" + queue + "-" + id);
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
            }
        }

        [Fact]
        public void AgentKeyIsWrappedInRouteToAgentAndReachesTheRouterBus()
        {
            router.Resolve<IStartableServiceBus>().Start();
            var bus = service.Resolve<ISimpleServiceBus>();

            bus.BatchSend("agents.4711", new Ping { Text = "a" }, new Ping { Text = "b" });

            RouteToAgent routed;
            Assert.True(RouteRecorder.Received.TryTake(out routed, Wait));
            Assert.Equal(4711m, routed.AgentId);
            Assert.Equal(new[] { "a", "b" }, Array.ConvertAll(routed.Messages, m => ((Ping)m).Text));
        }

        [Fact]
        public void OtherKeysGoToTheConfiguredEndpointAndItsConsumesConsumer()
        {
            var bus = service.Resolve<ISimpleServiceBus>();
            bus.Start();

            bus.Send("SERVICE", new Ping { Text = "to service" });

            Ping received;
            Assert.True(PingConsumer.Received.TryTake(out received, Wait));
            Assert.Equal("to service", received.Text);
        }

        [Fact]
        public void InMemoryBusHandsLocalMessagesToConsumesConsumers()
        {
            var container = new WindsorContainer();
            container.Register(Component.For<Consumes<Ping>>().ImplementedBy<PingConsumer>().LifeStyle.Transient);
            var bus = new InMemoryInboundServiceBus(container.Kernel, 1, "SERVICE", "http://127.0.0.1:1/unused", container, new IMessageVetoer[0]);
            bus.Start();

            bus.Send("local", new Ping { Text = "local" });

            Ping received;
            Assert.True(PingConsumer.Received.TryTake(out received, Wait));
            Assert.Equal("local", received.Text);
            bus.Stop();
        }

        [Theory]
        [InlineData("up")]
        [InlineData("\u00ff\u00fe\u00fb>?")] // its body's base64 holds a '+'
        public void InMemoryBusPostsOtherMessagesToTheWebServer(string text)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string posted = null;
            var server = new Thread(() =>
            {
                // the bus first probes the site root, then posts the message
                for (var i = 0; i < 2; i++)
                {
                    var context = listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        var body = reader.ReadToEnd();
                        if (context.Request.Url.AbsolutePath == "/agentListener/Message.rails")
                            posted = body;
                    }
                    context.Response.Close();
                }
            });
            server.Start();
            var bus = new InMemoryInboundServiceBus(new WindsorContainer().Kernel, 1, "SERVICE",
                "http://127.0.0.1:" + port + "/agentListener/Message.rails", new WindsorContainer(), new IMessageVetoer[0]);

            bus.Send("SERVICE", new Ping { Text = text });

            Assert.True(server.Join(Wait));
            listener.Stop();
            var form = System.Web.HttpUtility.ParseQueryString(posted);
            Assert.Equal(typeof(Ping).AssemblyQualifiedName, form["type"]);
            var ping = (Ping)Serializer.NonGeneric.Deserialize(typeof(Ping), new MemoryStream(Convert.FromBase64String(form["body"])));
            Assert.Equal(text, ping.Text);
        }
    }
}
