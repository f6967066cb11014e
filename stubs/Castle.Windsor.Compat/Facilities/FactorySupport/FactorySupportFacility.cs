// Shim: Windsor 2.x needed this facility for UsingFactoryMethod; Windsor 3.3 has factory methods built in,
// so the facility only marks that factory support was asked for (callers look for it among the facilities).
using Castle.MicroKernel.Facilities;

namespace Castle.Facilities.FactorySupport
{
    public class FactorySupportFacility : AbstractFacility
    {
        protected override void Init()
        {
        }
    }
}
