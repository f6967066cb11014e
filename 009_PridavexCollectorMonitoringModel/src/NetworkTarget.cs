using System;

namespace Pridavex.Collector.Monitoring.Model
{
    /// <summary>
    /// A network target to be monitored by MRTG
    /// </summary>
    public class NetworkTarget
    {
        private Guid _id;
        private string _target;

        public virtual Guid Id
        {
            get { return _id; }
            protected set { _id = value; }
        }

        public virtual string Target
        {
            get { return _target; }
            set { _target = value; }
        }
    }
}
