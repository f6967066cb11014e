// Shim: Windsor 2.x had ProxyUtil in Castle.MicroKernel.Proxy; Castle.Core 3.3 keeps it in Castle.DynamicProxy.
using System;

namespace Castle.MicroKernel.Proxy
{
    public static class ProxyUtil
    {
        public static Type GetUnproxiedType(object instance)
        {
            return Castle.DynamicProxy.ProxyUtil.GetUnproxiedType(instance);
        }
    }
}
