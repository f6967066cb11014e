using NHibernate;
using Pridavex.VSA2.Commons.Localization;
using Pridavex.VSA2.Commons.VSA;

namespace Pridavex.VSA2.Web.Modules
{
    /// <summary>
    /// Translates a base string into the user's language from the VSA's langPac table; language 0
    /// is the base language itself, and a string without a translation stays as it is.
    /// </summary>
    public class DBXlator : IXlator
    {
        private readonly ISessionFactory nhSessionFactory;
        private readonly IFullVSAContext vsaContext;

        public DBXlator(ISessionFactory nhSessionFactory, IFullVSAContext vsaContext)
        {
            this.nhSessionFactory = nhSessionFactory;
            this.vsaContext = vsaContext;
        }

        public string Translate(string baseStr)
        {
            if (string.IsNullOrEmpty(baseStr) || vsaContext.LanguageId == 0)
                return baseStr;

            using (var session = nhSessionFactory.OpenSession())
            {
                var translated = session.CreateSQLQuery("SELECT str FROM langPac WHERE langId = :langId AND baseStr = :baseStr")
                    .SetParameter("langId", vsaContext.LanguageId)
                    .SetParameter("baseStr", baseStr)
                    .UniqueResult<string>();
                return string.IsNullOrEmpty(translated) ? baseStr : translated;
            }
        }
    }
}
