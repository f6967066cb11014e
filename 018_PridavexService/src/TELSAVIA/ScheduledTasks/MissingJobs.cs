/*
 * Jobs that repair antivirus state where scheduled work has no job behind it. One resets install
 * progress on matching features; the other hands profile version correction to IAVProfileService.
 * Both run under a Transaction attribute on an interval written as 3*60*60.
 */
using System.Collections.Generic;
using Pridavex.Model.Antivirus;
using NHibernate;
using Rhino.Commons;
using Pridavex.CoreFacilities;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model;
using Pridavex.NHib.Repository;
using Pridavex.Service.Attributes;

namespace Pridavex.Service.TELSAVIA.ScheduledTasks
{
    
    [ContainsScheduledTasks()]
    public class MissingJobs
    {
        /// <summary>
        /// Resolved when the instance is constructed, not lazily; the setter lets a different
        /// repository replace it afterwards.
        /// </summary>
        private IRepository<AVFeature> avFeatureRepository = OldIoC.Resolve<IRepository<AVFeature>>();

        public IRepository<AVFeature> AvFeatureRepository
        {
            get { return avFeatureRepository; }
            set { avFeatureRepository = value; }
        }


        [Transaction()]
        [ScheduledTask(3*60*60)]
        public ICollection<string> MissingInstallJob()
        {
            IList<string> results = new List<string>();
            ICollection<AVFeature> avfeatures =
                AvFeatureRepository.FindAll("InstallPendingAgentsMissingJobs");
            foreach (AVFeature af in avfeatures)
            {
                // The status is changed on loaded entities with no explicit save, leaving
                // persistence to the session and surrounding transaction.
                af.InstallProgress.Status = ProgressStatusType.Pending;
                results.Add(af.Agent.FullName + ": No job for scheduled install -reverting to not scheduled ");
            }

            return results;
        }

        [Transaction()]
        [ScheduledTask(3 * 60 * 60)]
        public ICollection<string> MissingProfileAssignmentJob()
        {
            ServiceLocator.Instance.GetService<IAVProfileService>().FindAndCorrectOutOfVersion();
            // Always returns an empty list, whatever the service corrected.
            return new List<string>();
        }

    }
}
