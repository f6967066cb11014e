using System.Collections;
using Pridavex.CoreFacilities;
using Pridavex.DataAccess;
using Pridavex.Model;
using Pridavex.Model.Session;
using Pridavex.Service.Attributes;
using NHibernate.Criterion;

namespace Pridavex.Service.Impl
{
	/// <summary>
	/// Partitions holding antivirus or Exchange licences (PartnerLicense rows with seats), and the
	/// agents of one partition with antivirus or Exchange protection installed.
	/// </summary>
	public class PartnerLicenseService : BaseNHibernateService, IPartnerLicenseService
	{
		/// <summary>
		/// PartnerLicense.LicenseType of the antivirus and the Exchange licences.
		/// </summary>
		public enum PartnerLicenseType
		{
			Antivirus = 1,
			Exchange = 2
		}

		private IAgentRepository _AgentRepository;

		public IAgentRepository AgentRepository
		{
			get
			{
				if (_AgentRepository == null)
				{
					_AgentRepository = OldIoC.Resolve<IAgentRepository>();
				}
				return _AgentRepository;
			}
			set { _AgentRepository = value; }
		}

		[NoTransaction]
		public virtual IEnumerable GetLicensedTELSAVIAPartitions()
		{
			return LicensedPartitions(PartnerLicenseType.Antivirus).List();
		}

		[NoTransaction]
		public virtual IEnumerable GetLicensedTELSAVIAExchPartitions()
		{
			return LicensedPartitions(PartnerLicenseType.Exchange).List();
		}

		[NoTransaction]
		public virtual int GetLicensedTELSAVIAExchPartitionsCount()
		{
			return LicensedPartitions(PartnerLicenseType.Exchange).SetProjection(Projections.RowCount()).UniqueResult<int>();
		}

		[NoTransaction]
		public virtual int GetLicensedTELSAVIAPartitionsCount()
		{
			return LicensedPartitions(PartnerLicenseType.Antivirus).SetProjection(Projections.RowCount()).UniqueResult<int>();
		}

		[NoTransaction]
		public virtual IEnumerable GetAgentsWithAVInstalled(decimal partitionId, SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows)
		{
			DetachedCriteria dc = DetachedCriteria.For<Agent>().Add(Restrictions.Eq("PartitionId", partitionId));
			dc.CreateCriteria("Antivirus", "av").Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed));
			return FindAgents(dc, filter, hydrateLevel, startRowIndex, maximumRows);
		}

		[NoTransaction]
		public virtual IEnumerable GetTELSAVIAAgentsWithExchangeInstalled(decimal partitionId, SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows)
		{
			DetachedCriteria dc = DetachedCriteria.For<Agent>().Add(Restrictions.Eq("PartitionId", partitionId));
			dc.CreateCriteria("Antivirus", "av").Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed));
			dc.CreateCriteria("Settings", "settings").Add(Restrictions.Eq("ExchangeInstalled", true));
			return FindAgents(dc, filter, hydrateLevel, startRowIndex, maximumRows);
		}

		private NHibernate.ICriteria LicensedPartitions(PartnerLicenseType type)
		{
			return Persister.CreateCriteria(typeof(PartnerLicense))
				.Add(Restrictions.Eq("LicenseType", (int)type))
				.Add(Restrictions.Gt("MaxCount", 0))
				.AddOrder(Order.Asc("PartitionId"));
		}

		private IEnumerable FindAgents(DetachedCriteria dc, SessionFilterSettings filter, HydrateLevel hydrateLevel, int startRowIndex, int maximumRows)
		{
			if (hydrateLevel == HydrateLevel.NeedKeysOnly)
			{
				return AgentRepository.ReportAllKeysFiltered(dc, filter);
			}
			return AgentRepository.FindAllFiltered(dc, filter, startRowIndex, maximumRows);
		}
	}
}
