/*
 * Manages antivirus profiles for the current user: it lists the profiles that user may view or
 * assign, creates, saves, renames and soft-deletes them, and applies them to agents. Each profile
 * is also written as an XML file named by its Id under ProfileDir. Profile changes reach agents
 * through NotifyAgents, which triggers a profile sync on qualifying agents. Ownership and sharing
 * live in a separate ProfileShareSettings record keyed by profile Id, read by GetProfileRole and
 * written by TakeOwnership.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using NHibernate;
using NHibernate.Criterion;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Query;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model.Session;
using Pridavex.Service.Attributes;

namespace Pridavex.Service.Impl
{
  public class AVProfileService : BaseNHibernateService, IAVProfileService
  {
    /// <summary>
    /// Version stamp written onto profiles. Stored versions parsed below it force regeneration, for
    /// example "2.2" is less than 2.3, so the file is rewritten.
    /// </summary>
    protected const double CURRENT_TELSAVIA_VERSION = 2.3;

    /// <summary>
    /// WriteProfileIfNeeded and GenerateXml both build the path Profile-{Id}.xml inside this
    /// directory, so they read and write the same file.
    /// </summary>
    public string ProfileDir
    {
      get
      {
        return VSAContext.Server.MapPath("/ManagedFiles/VSAHiddenFiles");
      }
    }
    /// <summary>
    /// Roles returned by GetProfileRole, derived from the owner, the share list, ShareAll and
    /// ReadWrite.
    /// </summary>
    public enum ProfileShareRole
    {
      NoOwner=0, Owner = 1, SaveViewApply = 2,  ViewApply = 3, Apply = 4, Hidden=5
    }
    /// <summary>
    /// Master admins see every non-deleted profile ordered by name. Other users get the same list
    /// narrowed by a raw SQL filter built from their user and group ids.
    /// </summary>
    public virtual object GetViewableProfiles()
    {
      User user = VSAContext.User;
      if (user.IsMasterAdmin)
        return Repository<AVProfile>.FindAll( Where.AVProfile.Deleted == false, new Order("Name", true) );
      else
      {
        StringBuilder sb;
        // Builds a comma-separated id list for the SQL IN clause, the user's id followed by each
        // group id. A user 7 in groups 3 and 9 gives "7,3,9".
        sb = new StringBuilder("" + user.Id);
        foreach (UserGroup g in user.Groups)
          sb.Append("," + g.Id);
        // Keeps a profile if its Id is 1, or it has no share-settings row, or it is shared through
        // the ACL or shareAll and either ReadWrite is not 2 or the user owns it.
        var sql = "(Id = 1 OR Id IN (SELECT ss.AVProfileId FROM AVProfileShareSettings ss, AVProfileACL pacl WHERE (ss.AvProfileId = pacl.AvProfileId AND pacl.adminId IN(" + sb + ") OR ss.shareAll=1) AND (ss.ReadWrite !=2 OR ss.OwnerId = " + user.Id + ")) OR Id NOT IN (SELECT ss.AVProfileId FROM AVProfileShareSettings ss WHERE 1=1))";
        var qry = Persister.CreateCriteria(typeof(AVProfile))
          .Add(Restrictions.Eq("Deleted", false))
          .Add(Expression.Sql(sql)).AddOrder(Order.Asc("Name"));
        return qry.List<AVProfile>();
      }
    }

    /// <summary>
    /// Same filter as GetViewableProfiles without the ReadWrite/owner condition. A profile shared
    /// with ReadWrite 2 and owned by someone else is therefore assignable but not viewable.
    /// </summary>
    public virtual object GetAssignableProfiles()
    {
      User user = VSAContext.User;
      if (user.IsMasterAdmin)
        return Repository<AVProfile>.FindAll( Where.AVProfile.Deleted == false, new Order("Name", true) );
      else
      {
        StringBuilder sb = new StringBuilder("" + user.Id);
        foreach (UserGroup g in user.Groups)
          sb.Append("," + g.Id);
        var sql = "(Id = 1 OR Id IN (SELECT ss.AVProfileId FROM AVProfileShareSettings ss, AVProfileACL pacl WHERE ss.AvProfileId = pacl.AvProfileId AND pacl.adminId IN(" + sb + ") OR ss.shareAll=1) OR Id NOT IN (SELECT ss.AVProfileId FROM AVProfileShareSettings ss WHERE 1=1))";
        var qry = Persister.CreateCriteria(typeof(AVProfile))
          .Add(Restrictions.Eq("Deleted", false))
          .Add(Expression.Sql(sql)).AddOrder(Order.Asc("Name"));
        return qry.List<AVProfile>();
      }
    }

    #region LibAdmin methods

    [Transaction]
    public virtual void FindAndCorrectOutOfVersion()
    {
      // The query receives a cutoff of the current time minus 20 minutes. The matching agents are
      // then synced and audited through NotifyAgents.
      QueryParameter param = new QueryParameter("cutoffTime", DateTime.Now.AddMinutes(-20), NHibernateUtil.DateTime);
      ICollection<AVFeature> avs = Repository<AVFeature>.FindAll(Queries.AgentsWithProfileWrongVersion, param);
      NotifyAgents(avs, "Did not have current version of profile");
    }

    #endregion

    #region SDK

    [Transaction]
    public virtual void ApplyProfile(int profileId, IList<string> agentKeys)
    {
      AVProfile profile = Persister.Get(typeof(AVProfile), profileId) as AVProfile;
      // Runs before agents are reassigned, so the XML file exists and is current when they sync.
      WriteProfileIfNeeded(profile);

      ICollection<AVFeature> avs = Repository<AVFeature>.FindAll(
        Expression.In("AgentId", (System.Collections.IList)agentKeys)
        );
      foreach (AVFeature av in avs)
      {
        av.Profile = profile;
        av.ProfilePasswordEnabled = profile.EnableGUIPassword;
        // The password is copied only when the GUI password is enabled. Otherwise it is cleared to
        // an empty string.
        av.ProfilePassword = (profile.EnableGUIPassword) ? profile.GUIPassword : "";
      }
      NotifyAgents(avs, "applied profile " + profile.Name);
    }

    [Transaction]
    public virtual void WriteProfileIfNeeded(AVProfile profile)
    {
      // Starts as true, so a missing or unparsable version string also forces regeneration.
      bool outofDate = true;
      double result;
      if (Double.TryParse(profile.TELSAVIAVersion,out result))
      {
        outofDate = result < CURRENT_TELSAVIA_VERSION;
      }
      FileInfo profileFile = new FileInfo(ProfileDir + "\\Profile-" + profile.Id + ".xml");
      if( !profileFile.Exists || outofDate)
      {
        GenerateXml(profile);
      }
    }
    /// <summary>
    /// Forces ScanOnComputerStartup to false on the entity before serializing, so both the file and
    /// the profile carry false. The version stamp is set only after the writer closes, so an
    /// exception during writing leaves the old stamp.
    /// </summary>
    [NoTransaction]
    public virtual void GenerateXml(AVProfile profile)
    {
      profile.FullScanSettings.ScanOnComputerStartup = false;
      FileInfo profileFile = new FileInfo(ProfileDir + "\\Profile-" + profile.Id + ".xml");
      XmlWriter xmlWriter = XmlWriter.Create(profileFile.FullName);
      profile.WriteXml(xmlWriter);
      xmlWriter.Close();
      profile.TELSAVIAVersion = CURRENT_TELSAVIA_VERSION.ToString();
    }

    /// <summary>
    /// A null profile does nothing. Otherwise it notifies only agents assigned to this profile
    /// whose install status is not NotInstalled.
    /// </summary>
    protected void NotifyAllAgents(AVProfile profile, string message)
    {
      if (profile != null)
      {
        QueryBuilder<AVFeature> qry = Where.AVFeature.Profile.Id == profile.Id;
        qry = qry && Where.AVFeature.InstallStatus != InstallStatusType.NotInstalled;
        ICollection<AVFeature> avs = Repository<AVFeature>.FindAll(qry);
        NotifyAgents(avs, message);
      }
    }

    [Transaction]
    public virtual void NotifyAgents(ICollection<AVFeature> avs, string message)
    {
      foreach (AVFeature av in avs)
      {
        // Only agents on the latest major client version, or whose version string starts with
        // "9.", are synced. Other agents are skipped without an audit entry.
        if (av.IsLatestMajorClientVersion() || av.AVClientVersion.StartsWith("9."))
        {
              av.SyncProfile();
              // An empty message, as passed by SaveProfile, syncs the agent but writes no
              // per-agent audit line.
              if (!String.IsNullOrEmpty(message))
              {
                  this.AuditLogger.Log(true, av.AgentId, message);
              }
        }
      }
    }

    [Transaction]
    public virtual void SaveProfile(int profileId, AVProfile settings)
    {
      AVProfile profile = Repository<AVProfile>.Get(profileId);
      string name = profile.Name;
      profile.CopySettings(settings);
      profile.Name = name; // saveprofile shouldnt change name of profile
      profile.TELSAVIAVersion = CURRENT_TELSAVIA_VERSION.ToString();
      // Each save bumps Version, rewrites the XML and resyncs every installed agent using this
      // profile.
      profile.Version++;
      GenerateXml(profile);
      NotifyAllAgents(profile, "");
      this.AuditLogger.Log(String.Format("Updated profile '{0}'", profile.Name ));
    }
    [Transaction]
    public virtual int CreateProfile(AVProfile settings)
    {
      AVProfile profile = new AVProfile();
      profile.CopySettings(settings);
      profile.TELSAVIAVersion = CURRENT_TELSAVIA_VERSION.ToString();
      // Saving first assigns profile.Id, which TakeOwnership and the XML file name both depend on.
      Repository<AVProfile>.Save(profile);
      TakeOwnership(profile.Id);
      GenerateXml(profile);
      this.AuditLogger.Log(String.Format("Created profile '{0}'", profile.Name ));
      return profile.Id;
    }
    [Transaction]
    public virtual void DeleteProfile(int profileId)
    {
      AVManager manager = ServiceLocator.Instance.GetService<IAntivirusService>().GetAVManager();
      AVProfile profile = Persister.Get(typeof(AVProfile), profileId) as AVProfile;
      // The manager's default profile is never marked deleted, but the audit line is logged either
      // way.
      if( manager.DefaultProfile.Id != profile.Id ){
        profile.Deleted = true;
      }
      this.AuditLogger.Log(String.Format("Deleted profile '{0}'", profile.Name ));
    }

    [Transaction]
    public virtual void DeleteProfile(int profileId, decimal partitionId)
    {
      AVPartnerManager manager = ServiceLocator.Instance.GetService<IAntivirusService>().GetAVPartnerManager(partitionId);
      AVProfile profile = Persister.Get(typeof(AVProfile), profileId) as AVProfile;
      // Same rule as the overload above, but the protected default comes from the partner manager
      // for the given partition.
      if (manager.DefaultProfile.Id != profile.Id)
      {
        profile.Deleted = true;
      }
      this.AuditLogger.Log(String.Format("Deleted profile '{0}'", profile.Name));
    }

    [Transaction]
    public virtual void RenameProfile(int profileId, string newName)
    {
      AVProfile profile = Persister.Get(typeof(AVProfile), profileId) as AVProfile;
      // Logged before the assignment so the old name is still available.
      this.AuditLogger.Log(String.Format("Renamed profile from '{0}' to '{1}'", profile.Name, newName));
      profile.Name = newName;
    }

    [Transaction]
    public virtual AVProfileService.ProfileShareRole GetProfileRole(int profileId)
    {
      // Share settings share their key with the profile, so a missing row means no owner. A
      // non-owner reaches a share role through any of their groups, their own id or ShareAll.
      // ReadWrite 0 gives ViewApply, 1 gives SaveViewApply, and any other value gives Apply. A
      // user who is not shared with gets Hidden.
      ProfileShareSettings pss = Persister.Get(typeof(ProfileShareSettings), profileId) as ProfileShareSettings;
      User user = VSAContext.User;
      if (pss == null)
        return ProfileShareRole.NoOwner;
      if (pss.OwnerId == user.Id)
      {
        return ProfileShareRole.Owner;
      } else {
        bool inList = false;
        foreach(UserGroup g in user.Groups)
        {
          if (pss.ShareList.Contains(g.Id)) {
            inList = true;
            break;
          }
        }
        if (inList || pss.ShareList.Contains(user.Id) || pss.ShareAll)
        {
          if (pss.ReadWrite == 0)
          {
            return ProfileShareRole.ViewApply;
          }
          else if (pss.ReadWrite == 1)
          {
            return ProfileShareRole.SaveViewApply;
          }
            return ProfileShareRole.Apply;
        } else
        {
          return ProfileShareRole.Hidden;
        }
      }
    }

    [Transaction]
    public virtual void TakeOwnership(int profileId)
    {
      ProfileShareSettings pss = Persister.Get(typeof(ProfileShareSettings), profileId) as ProfileShareSettings;
      AVProfile profile = Persister.Get(typeof(AVProfile), profileId) as AVProfile;
      if (profile != null)
      {
        this.AuditLogger.Log("took ownership of profile " + profile.Name);
      }
      // A new record starts as view/apply only and not shared with all.
      if (pss == null)
      {
        pss = new ProfileShareSettings();
        pss.ProfileId = profileId;
        pss.ReadWrite = 0;
        pss.ShareAll = false;
      }
      pss.OwnerId = VSAContext.User.Id;
      // The existing share list is kept, and the new owner is added to it so share-list checks
      // also match them.
      pss.ShareList.Add(pss.OwnerId);
      Persister.Save(pss);
    }

    [Transaction]
    public virtual void DeletePup(AVPupExclusion pup)
    {
      Persister.Delete(pup);
      // Flush sends the delete to the database immediately instead of waiting for the session to
      // flush later.
      Persister.Flush();
    }

    [Transaction]
    public virtual void UpdatePup(AVPupExclusion pup)
    {
      Persister.SaveOrUpdate(pup);
      Persister.Flush();
    }
    #endregion
  }
}
