using Xunit;

namespace Pridavex.Tests.P013
{
    // one service at a time: the fixtures share the process's bus folder setting, and NHibernate's type cache
    // is not safe for two schema updates at once
    [CollectionDefinition("P013 service", DisableParallelization = true)]
    public class ServiceCollection
    {
    }
}
