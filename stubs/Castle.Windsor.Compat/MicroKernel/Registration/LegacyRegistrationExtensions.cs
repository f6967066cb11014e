// Shim: Windsor 2.x registration forms on Windsor 3.3: Configure with a lambda that ends on a property
// (x => x.LifeStyle.Transient), and WithService.Select given one base type at a time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Castle.MicroKernel.Registration
{
    public static class LegacyRegistrationExtensions
    {
        public static BasedOnDescriptor Configure(this BasedOnDescriptor descriptor, Func<ComponentRegistration, object> configurer)
        {
            return descriptor.Configure(registration => { configurer(registration); });
        }

        public static BasedOnDescriptor Select(this ServiceDescriptor descriptor, Func<Type, Type, IEnumerable<Type>> selector)
        {
            return descriptor.Select((type, baseTypes) => baseTypes.SelectMany(baseType => selector(type, baseType)));
        }
    }
}
