/*
 * Declares insert, update by id, delete by id and list-all for seat licenses.
 */
using Pridavex.Model.Antivirus;
using System.Collections.Generic;

namespace Pridavex.Service
{
	public interface ISeatLicenseController
	{
		void Insert(SeatLicense sl);
		void Delete(int id);
		void Update(int id, SeatLicense sl);
		IList<SeatLicense> GetAll();
	}
}
