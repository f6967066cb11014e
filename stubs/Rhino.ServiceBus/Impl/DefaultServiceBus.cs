// Stand-in for Rhino.ServiceBus: receives from its endpoint's queue folder and hands each message to the consumers,
// sagas starting (InitiatedBy) and running sagas (Orchestrates) the container holds for its type, its base types and interfaces.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Castle.MicroKernel;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;
using Rhino.ServiceBus.Msmq;
using Rhino.ServiceBus.Sagas;

namespace Rhino.ServiceBus.Impl
{
    public class DefaultServiceBus : IStartableServiceBus
    {
        private readonly IKernel kernel;
        private readonly MessageOwner[] owners;
        private readonly MsmqTransport transport;
        private IMessageModule[] modules = new IMessageModule[0];

        public DefaultServiceBus(IKernel kernel, IMessageSerializer serializer, Uri endpoint, int threadCount, MessageOwner[] owners)
        {
            this.kernel = kernel;
            this.owners = owners;
            transport = new MsmqTransport(serializer, endpoint, threadCount);
        }

        public void Start()
        {
            modules = kernel.ResolveAll<IMessageModule>();
            foreach (var module in modules)
                module.Init(transport);
            transport.Start(Dispatch, kernel.ResolveAll<IMsmqTransportAction>());
        }

        public void Dispose()
        {
            transport.Stop();
            foreach (var module in modules)
                module.Stop(transport);
        }

        public void Send(params object[] messages)
        {
            transport.Send(MessageOwners.EndpointFor(owners, messages), DateTime.UtcNow, messages);
        }

        public void DelaySend(DateTime time, params object[] messages)
        {
            transport.Send(MessageOwners.EndpointFor(owners, messages), time.ToUniversalTime(), messages);
        }

        private void Dispatch(object message)
        {
            var handled = 0;
            foreach (var type in MessageTypes(message.GetType()))
            {
                foreach (var handler in kernel.GetAssignableHandlers(typeof(InitiatedBy<>).MakeGenericType(type)))
                    handled += StartSaga(handler, type, message);
                foreach (var handler in kernel.GetAssignableHandlers(typeof(Orchestrates<>).MakeGenericType(type)))
                    handled += ContinueSaga(handler, type, message);
                foreach (var handler in kernel.GetAssignableHandlers(typeof(ConsumerOf<>).MakeGenericType(type)))
                {
                    var consumer = kernel.Resolve(handler.ComponentModel.Name, typeof(object));
                    try
                    {
                        Consume(typeof(ConsumerOf<>), type, consumer, message);
                    }
                    finally
                    {
                        kernel.ReleaseComponent(consumer);
                    }
                    handled++;
                }
            }
            if (handled == 0)
                Trace.TraceWarning("No consumer for message {0}", message.GetType().FullName);
        }

        private int StartSaga(IHandler handler, Type messageType, object message)
        {
            var saga = (IAccessibleSaga)kernel.Resolve(handler.ComponentModel.Name, typeof(object));
            try
            {
                saga.Id = Guid.NewGuid();
                Consume(typeof(InitiatedBy<>), messageType, saga, message);
                Persist(saga);
            }
            finally
            {
                kernel.ReleaseComponent(saga);
            }
            return 1;
        }

        private int ContinueSaga(IHandler handler, Type messageType, object message)
        {
            var sagaType = handler.ComponentModel.Implementation;
            IAccessibleSaga saga = null;
            var sagaMessage = message as ISagaMessage;
            if (sagaMessage != null)
                saga = (IAccessibleSaga)Call(Persister(sagaType), "Get", sagaMessage.CorrelationId);
            else
                foreach (var finder in kernel.GetAssignableHandlers(typeof(ISagaFinder<,>).MakeGenericType(sagaType, messageType)))
                    saga = saga ?? (IAccessibleSaga)Call(kernel.Resolve(finder.ComponentModel.Name, typeof(object)), "FindBy", message);
            if (saga == null)
                return 0;
            Consume(typeof(Orchestrates<>), messageType, saga, message);
            Persist(saga);
            return 1;
        }

        private void Persist(IAccessibleSaga saga)
        {
            Call(Persister(saga.GetType()), saga.IsCompleted ? "Complete" : "Save", saga);
        }

        private object Persister(Type sagaType)
        {
            return kernel.Resolve(typeof(ISagaPersister<>).MakeGenericType(sagaType));
        }

        private static void Consume(Type consumerInterface, Type messageType, object consumer, object message)
        {
            var method = consumerInterface.MakeGenericType(messageType).GetMethod("Consume");
            Invoke(method, consumer, message);
        }

        private static object Call(object target, string name, object argument)
        {
            var method = target.GetType().GetInterfaces()
                .Select(i => i.GetMethod(name))
                .First(m => m != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(argument));
            return Invoke(method, target, argument);
        }

        private static object Invoke(MethodInfo method, object target, object argument)
        {
            try
            {
                return method.Invoke(target, new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static IEnumerable<Type> MessageTypes(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                yield return t;
            foreach (var i in type.GetInterfaces())
                yield return i;
        }
    }
}
