/*
 * Re-publishes script-completed messages as a more specific message type chosen by script id. The
 * constructor maps each system script's Id to its class name. Consume looks up the incoming
 * ScriptId, formats that name into the subclass's ClassPattern and resolves the type with
 * Type.GetType. It then clones the message into that type and publishes it on the bus; unknown ids
 * or unresolvable names are only logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core.Logging;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Commons.Message;

namespace Pridavex.VSA2.AppServices.ScriptManagement
{
    public abstract class ScriptCompletedRouter<T> :
         Consumes<T>
          where T : RouteMeToTheRightServiceScriptCompleted
  {
      private ISimpleServiceBus bus;

      private readonly Dictionary<int, string> scripts;

      public abstract string ClassPattern { get; }

      public ScriptCompletedRouter(ISimpleServiceBus bus, ISystemScript[] scripts)
      {
          this.bus = bus;
          // Each script must derive from SystemScriptBase or Cast throws, and duplicate Ids make
          // ToDictionary throw.
          this.scripts = scripts.Cast<SystemScriptBase>().ToDictionary(x => x.Id, x => x.GetType().Name);
      }

      private ILogger logger = NullLogger.Instance;

      public ILogger Logger
      {
          get
          {
              return this.logger;
          }
          set
          {
              this.logger = value;
          }
      }

      public void Consume(T message)
      {
          Logger.InfoFormat("Received script callback for script id {0}, attempting routing...", message.ScriptId);
          if (scripts.ContainsKey(message.ScriptId))
          {
              // Example: pattern "X.{0}Completed" with class Foo gives "X.FooCompleted".
              // Type.GetType needs an assembly-qualified name for types outside the calling
              // assembly.
              var className = string.Format(ClassPattern, scripts[message.ScriptId]);
              var routeTo = Type.GetType(className);
              if (routeTo != null)
              {
                  SagaScriptCompleted convertedMessage = message.CloneTo(routeTo);
                  Logger.InfoFormat("Routing to {0}", routeTo.Name);
                  bus.Publish(convertedMessage);
                  return;
              }
          }

          Logger.InfoFormat("Failed to find route for script completed message with Id : {0}", message.ScriptId);
      }
  }
}
