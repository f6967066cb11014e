/*
 * Returns, as JSON, a status summary holding ActiveCollectors: the number of agent collectors
 * whose Disabled flag is false.
 */
namespace Pridavex.VSA2.Web.Controllers.Global
{
    using Castle.MonoRail.Framework;
    using Model;
    using Model.Targets;
    using NHibernate;
    using NHibernate.Criterion;
    
    public class GlobalController : VSAController
    {
        [return: JSONReturnBinder]
        public virtual object GetGlobalStatusSummary()
        {
            // The future query runs when Value is read, yielding a single row count.
            IFutureValue<int> activeCollectorCount = NHSession.CreateCriteria(typeof(AgentCollector)).Add(Restrictions.Eq("Disabled", false)).SetProjection(
                Projections.RowCount()).FutureValue<int>();

            return new { ActiveCollectors = activeCollectorCount.Value };
        }
    }
}
