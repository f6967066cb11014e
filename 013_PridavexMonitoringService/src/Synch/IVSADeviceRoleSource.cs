/*
 * Reads device roles from VSA views: GetViews lists a partition's views as id-and-name pairs, and
 * each view's int id is then passed to GetDevicesInView, which yields decimal device ids.
 */
using System.Collections.Generic;
using Castle.Components.Scheduler;
using Castle.Core.Logging;
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Commons.Entity;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model;
using Pridavex.VSA2.Model.Services;
using Pridavex.VSA2.Model.Targets;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;

namespace Pridavex.Monitoring.Service.Synch
{
    public interface IVSADeviceRoleSource
    {
        IEnumerable<IntIdAndNameDTO> GetViews(decimal partitionId);
        IEnumerable<decimal> GetDevicesInView(int viewId);
    }
}
