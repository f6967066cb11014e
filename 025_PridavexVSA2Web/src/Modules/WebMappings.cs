using NHibernate.Cfg;
using Pridavex.VSA2.AppServices.VSA;

namespace Pridavex.VSA2.Web.Modules
{
    /// <summary>
    /// Adds the web's own mapping documents (the session named queries) to the NHibernate configuration.
    /// </summary>
    public class WebMappings : INHConfigureAware
    {
        public void IncludeInSchema(Configuration configuration)
        {
            configuration.AddAssembly(typeof(WebMappings).Assembly);
        }

        public void Configured(Configuration configuration)
        {
        }
    }
}
