/*
 * Contract for components handed an NHibernate Configuration through two callbacks,
 * IncludeInSchema and Configured.
 */
using NHibernate.Cfg;

namespace Pridavex.VSA2.AppServices.VSA
{
    public interface INHConfigureAware
    {
        void IncludeInSchema(Configuration configuration);

        void Configured(Configuration configuration);
    }
}
