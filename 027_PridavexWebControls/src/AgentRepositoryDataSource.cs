using System;
using System.Web.UI.WebControls;
using NHibernate.Criterion;
using Pridavex.CoreFacilities;
using Pridavex.Model;
using Pridavex.Model.Session;

namespace Pridavex.Web.Controls {
    /// <summary>
    /// Lists the agents of the session's filter page through the registered IAgentRepository;
    /// subclasses narrow the list with FilterCriteria (null lists every agent the filter shows).
    /// </summary>
    public class AgentRepositoryDataSource : ObjectDataSource {
        public virtual DetachedCriteria FilterCriteria {
            get { return null; }
        }

        protected override void OnInit(EventArgs e) {
            TypeName = typeof(IAgentRepository).AssemblyQualifiedName;
            SelectMethod = "FindAllFiltered";
            ObjectCreating += AgentRepositoryDataSource_ObjectCreating;
            Selecting += AgentRepositoryDataSource_Selecting;

            base.OnInit(e);
        }

        private void AgentRepositoryDataSource_ObjectCreating(object sender, ObjectDataSourceEventArgs e) {
            e.ObjectInstance = OldIoC.Resolve<IAgentRepository>();
        }

        private void AgentRepositoryDataSource_Selecting(object sender, ObjectDataSourceSelectingEventArgs e) {
            SessionFilterSettings filter = VSAContext.Filter;
            e.InputParameters["criteria"] = FilterCriteria;
            e.InputParameters["startRowIndex"] = filter.StartRowIndex;
            e.InputParameters["maximumRows"] = filter.MaximumRows;
        }
    }
}
