using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pridavex.Service;
using Pridavex.Model;

namespace Pridavex.Web.Controls {
    /// <summary>
    /// Retrieves an IService instance that can be used to obtain IKEngineService and other services.
    /// Configure the service's name and type in services.config or web.config.
    /// <see cref="http://wiki.telerik.com/wiki/Extending_the_ObjectDataSource"/>
    /// </summary>
    public class KServiceDataSource : ObjectDataSource {
        private string _AgentFilterControlId;
        private AgentFilterControl _AGENTFilterControl;

        /// <summary>
        /// The handler is attached before base init so that it is in place for every object
        /// creation.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            ObjectCreating += KEngineDataSource_ObjectCreating;

            base.OnInit(e);
        }

        private void KEngineDataSource_ObjectCreating(
            object sender, ObjectDataSourceEventArgs e) {
            // The service instance comes from the locator by TypeName, not from a default
            // constructor.
            e.ObjectInstance = ServiceLocator.Instance.GetService(this.TypeName);
        }

        /// <summary>
        /// Created to support accessing AgentFilterControl from declarative code.
        /// </summary>
        protected AgentFilterControl AgentFilterControl {
            // Looked up once on the page by ID and cached; a control inside another naming
            // container will not be found.
            get {
                if (_AGENTFilterControl == null) {
                    _AGENTFilterControl = (AgentFilterControl)Page.FindControl(AgentFilterControlId);
                }
                return _AGENTFilterControl;
            }
            set {
                _AGENTFilterControl = value;
            }
        }
       
        [IDReferenceProperty(typeof(AgentFilterControl))]
        public string AgentFilterControlId {
            get { return _AgentFilterControlId; }
            set {
                string oldID = _AgentFilterControlId;
                _AgentFilterControlId = value;
                // Changing the ID clears the cached control so the next access looks it up again.
                if (oldID != value) {
                    _AGENTFilterControl = null;
                }
            }
        }
    }
}
