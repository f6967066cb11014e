// Shim: Windsor 2.x kernel members gone in Windsor 3.3: RemoveComponent(name) and IHandler.Service.
using System.Linq;

namespace Castle.MicroKernel
{
    public static class LegacyKernelExtensions
    {
        public static bool RemoveComponent(this IKernel kernel, string name)
        {
            var handler = kernel.GetHandler(name);
            if (handler == null)
                return false;
            var filter = new RemovedComponentFilter(handler);
            kernel.AddHandlerSelector(filter);
            kernel.AddHandlersFilter(filter);
            return true;
        }

        extension(IHandler handler)
        {
            public System.Type Service => handler.ComponentModel.Services.First();
        }
    }
}
