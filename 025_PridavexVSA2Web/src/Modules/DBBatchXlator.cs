using System.Collections.Generic;
using System.Linq;
using Castle.Windsor;
using Pridavex.Commons.VSA.Utility;
using Pridavex.VSA2.Commons.Localization;

namespace Pridavex.VSA2.Web.Modules
{
    /// <summary>
    /// Translates a batch of strings with the current request's <see cref="IXlator"/>.
    /// </summary>
    public class DBBatchXlator : IBatchXlator
    {
        private readonly IWindsorContainer container;

        public DBBatchXlator(IWindsorContainer container)
        {
            this.container = container;
        }

        public IList<string> Translate(ICollection<XlateRequest> toTranslate)
        {
            var xlator = container.Resolve<IXlator>();
            try
            {
                return toTranslate.Select(x => xlator.Translate(x.BaseStr)).ToList();
            }
            finally
            {
                container.Release(xlator);
            }
        }
    }
}
