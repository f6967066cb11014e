/*
 * Supplies the agent filter: an NHibernate query over Agent that joins each agent's antivirus and
 * keeps only those whose install status counts as active.
 */
using Pridavex.Model;

using NHibernate;
using NHibernate.Criterion;

namespace Pridavex.Web.Controls.TELSAVIA
{
	/// <summary>
	/// Filter TELSAVIA active
	/// </summary>
	public class AgentTELSAVIAActiveDataSource : AgentRepositoryDataSource
	{
		public override DetachedCriteria FilterCriteria {
			get {
				ProgressStatusType[] installProgressActive = {
					ProgressStatusType.Downloading,
					ProgressStatusType.Requested,
					ProgressStatusType.Installing
				};

				var criteria = DetachedCriteria
						.For<Agent>();
				// CreateCriteria moves to a sub-criteria on Antivirus, so the restriction added
				// below reads the antivirus InstallStatus; the inner join drops agents with no
				// antivirus.
				var antivirusCriteria = criteria
						.CreateAlias("Stats", "stats", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
						.CreateCriteria("Antivirus", "av", NHibernate.SqlCommand.JoinType.InnerJoin)
						.CreateAlias("av.Profile", "profile", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
						.CreateAlias("av.LoadedProfile", "ldprofile", NHibernate.SqlCommand.JoinType.LeftOuterJoin);

				AbstractCriterion filterDisplayRestrict = Restrictions.Eq("InstallStatus", InstallStatusType.Installed);
				filterDisplayRestrict = filterDisplayRestrict || Restrictions.Eq("InstallStatus", InstallStatusType.Rebooting);
				filterDisplayRestrict = filterDisplayRestrict || Restrictions.Eq("InstallStatus", InstallStatusType.Reconfiguring);

				// SystemDetermined counts only while the install progress is downloading,
				// requested or installing.
				filterDisplayRestrict = filterDisplayRestrict
						|| (Restrictions.Eq("InstallStatus", InstallStatusType.SystemDetermined)
							&& Restrictions.In("InstallProgress.Status", installProgressActive));

				antivirusCriteria.Add(filterDisplayRestrict);

				// The root criteria is returned, and the Antivirus sub-criteria with its
				// restriction stays attached to it.
				return criteria;
			}
		}
	}
}
