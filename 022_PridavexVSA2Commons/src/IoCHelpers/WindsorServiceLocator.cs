using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Windsor;
using Microsoft.Practices.ServiceLocation;

namespace Pridavex.VSA2.Commons.IoCHelpers
{
    /// <summary>
    /// Answers the common service locator from a Windsor container.
    /// </summary>
    public class WindsorServiceLocator : ServiceLocatorImplBase
    {
        private readonly IWindsorContainer container;

        public WindsorServiceLocator(IWindsorContainer container)
        {
            this.container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return key == null ? container.Resolve(serviceType) : container.Resolve(key, serviceType);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return container.ResolveAll(serviceType).Cast<object>();
        }
    }
}
