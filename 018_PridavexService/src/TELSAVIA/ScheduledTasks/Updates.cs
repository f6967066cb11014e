/*
 * Update jobs built on IAVUpdateService. Check triggers signature updates and builds one status
 * line. The other jobs look for installer, LAN share service and API DLL updates and return the
 * service's own messages. Check stamps its completion time on the default AVManager. Both
 * installer checks are gated by that manager's CheckForNewInstaller flag, which covers the
 * standard and the x64 installer alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using NHibernate;
using Rhino.Commons;
using Pridavex.CoreFacilities;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;

namespace Pridavex.Service.TELSAVIA.ScheduledTasks
{

    [ContainsScheduledTasks()]
    public class Updates
    {
        [ScheduledTask(900, Priority = TaskPriority.Normal)]
        [Transaction]
        public ICollection<string> Check()
        {
            IList<string> results = new List<string>();
            BatchUpdate batchUpdate = ServiceLocator.Instance.GetService<IAVUpdateService>().TriggerUpdatesAsNeeded();
            // Prefixes the line with the local time the check ran; exactly one of the three
            // branches below then appends its text.
            string result = DateTime.Now + " : ";
            if (batchUpdate.Failed)
            {
                result += batchUpdate.Message;
            }
            else if (batchUpdate.ThereWasUpdate)
            {
                // Only the new version is shown here, while the no-update branch prints both the
                // old and new versions.
                result += string.Format("Update Detected.  New version = {0}.", batchUpdate.NewSignatureVersion);
            }
            else
            {
                result += string.Format("No update detected. version = {0}, new version= {1} ", batchUpdate.OldSignatureVersion, batchUpdate.NewSignatureVersion);
            }
            // The <br/> separators mean the result is rendered as HTML. Both endpoint counts are
            // appended in every branch, failure included.
            result += string.Format("<br/>Scheduled Updates on {0} endpoints queued because of new version.", batchUpdate.EndpointsAffected);
            result += string.Format("<br/>Scheduled Updates on {0} endpoints whose versions were old.",  batchUpdate.RetriedEndpoints);
            results.Add(result);
            
            

            // The completion time is stored in a separate With.Transaction block after the update
            // call returns, so an exception leaves the old timestamp.
            With.Transaction(delegate
                                 {
                                     var manager = Repository<AVManager>.Get(AVManager.DefaultId);
                                     manager.CheckForUpdatesLastCompletedAt = DateTime.Now;
                                 });
            return results;
        }

        [ScheduledTask(86400, Priority = TaskPriority.Low)]
        [Transaction]

        public ICollection<string> CheckForNewInstaller()
        {
            var mgr = Repository<AVManager>.Get(AVManager.DefaultId);

            // When the flag is off, the service is not called and a fixed message is returned
            // instead.
            if (mgr.CheckForNewInstaller)
            {
                return ServiceLocator.Instance.GetService<IAVUpdateService>().CheckForInstallerUpdate();
            }
            
            return new List<string>() { "Method currently disabled in \\AntivirusTab\\SeedData\\TELSAVIA.config" };
        }

        [ScheduledTask(86400, Priority = TaskPriority.Low)]
        [Transaction]

        public ICollection<string> CheckForNewX64Installer()
        {
            var mgr = Repository<AVManager>.Get(AVManager.DefaultId);

            // Gated by the same CheckForNewInstaller flag as the standard installer check.
            if (mgr.CheckForNewInstaller)
            {
                return ServiceLocator.Instance.GetService<IAVUpdateService>().CheckForX64InstallerUpdate();
            }

            return new List<string>() { "Method currently disabled in \\AntivirusTab\\SeedData\\TELSAVIA.config" };
        }

        [ScheduledTask(86400, Priority = TaskPriority.Low)]
        [Transaction]
        public ICollection<string> CheckForOldLanServiceUpdate()
        {
            // Returns the service's message list unchanged; this job reads no AVManager setting.
            return ServiceLocator.Instance.GetService<IAVUpdateService>().ScheduleLanShareSVCUpdates();
        }
        [ScheduledTask(86400, Priority = TaskPriority.Low)]
        [Transaction]
        public ICollection<string> CheckApiDllVersion()
        {
            return ServiceLocator.Instance.GetService<IAVUpdateService>().CheckForApiDllUpdate();
        }
    }
}
