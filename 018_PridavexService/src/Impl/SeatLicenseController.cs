/*
 * Implements seat-license storage over the inherited Persister. The writes are marked Transaction,
 * and the list read is left unmarked.
 */
using System.Collections.Generic;
using Pridavex.Service;
using Pridavex.Service.Attributes;
using NHibernate.Criterion;
using Pridavex.Model.Antivirus;


namespace Pridavex.Service.Impl
{
	public class SeatLicenseController : BaseNHibernateService, ISeatLicenseController
	{
		#region ISeatLicenseController Members

		[Transaction]
		public virtual void Insert(SeatLicense sl)
		{
			// Insert and Update share SaveOrUpdateCopy; Update also passes the id.
			Persister.SaveOrUpdateCopy(sl);
		}

		[Transaction]
		public virtual void Delete(int id)
		{
			// Loads the entity first, so Delete receives an instance rather than a key.
			var sl = Persister.Get<SeatLicense>(id);
			Persister.Delete(sl);
		}

		[Transaction]
		public virtual void Update(int id, SeatLicense sl)
		{
			Persister.SaveOrUpdateCopy(sl, id);
		}

		public virtual IList<SeatLicense> GetAll()
		{
			var crit = Persister.CreateCriteria(typeof(SeatLicense));
			// No restrictions are added, so every SeatLicense row is returned.
			return crit.List<SeatLicense>();
		}


		#endregion

	}
}
