using System;

namespace Pridavex.VSA2.Model.Dashboards
{
    public class Dashboard
    {
        public virtual Guid Id { get; set; }
    }
}
