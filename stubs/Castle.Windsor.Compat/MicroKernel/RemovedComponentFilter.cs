// Shim: Windsor 3.3 cannot remove a component; this selector and filter keep a removed one from being resolved
// for its services.
using System;
using System.Linq;

namespace Castle.MicroKernel
{
    public class RemovedComponentFilter : IHandlerSelector, IHandlersFilter
    {
        private readonly IHandler removed;

        public RemovedComponentFilter(IHandler removed)
        {
            this.removed = removed;
        }

        public bool HasOpinionAbout(string key, Type service)
        {
            return HasOpinionAbout(service);
        }

        public IHandler SelectHandler(string key, Type service, IHandler[] handlers)
        {
            return handlers.FirstOrDefault(h => h != removed);
        }

        public bool HasOpinionAbout(Type service)
        {
            return removed.ComponentModel.Services.Contains(service);
        }

        public IHandler[] SelectHandlers(Type service, IHandler[] handlers)
        {
            return handlers.Where(h => h != removed).ToArray();
        }
    }
}
