using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.Model.Networks
{
    /// <summary>
    /// A network (CIDR range) a collector scans.
    /// </summary>
    public class CollectorNetwork
    {
        public virtual long Id { get; set; }
        public virtual AgentCollector Collector { get; set; }
        public virtual string IPRange { get; set; }

        public virtual string NmapTargetString
        {
            get { return IPRange; }
        }
    }
}
