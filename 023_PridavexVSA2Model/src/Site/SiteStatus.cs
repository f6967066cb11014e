using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.VSA2.Model.Site
{
    public class SiteStatus
    {
        public SiteStatus()
        {
            DeployableCollectorVersion = new AppVersion(0, 0, 0, 0);
        }

        public virtual int Id { get; set; }

        /// <summary>
        /// The collector version the server hands out to collectors.
        /// </summary>
        public virtual AppVersion DeployableCollectorVersion { get; set; }
    }
}
