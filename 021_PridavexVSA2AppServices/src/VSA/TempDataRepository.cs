/*
 * Inserts a TempData record into the tempData table with a raw SQL statement on the session
 * currently supplied by the injected INHSessionContext, then logs the affected row count at debug
 * level.
 */
using System;
using Pridavex.VSA2.AppServices.VSA.TempData;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.NHibernate;

namespace Pridavex.VSA2.AppServices.VSA
{
    public class TempDataRepository : ServiceBase, ITempDataRepository
    {
        private readonly INHSessionContext sessionContext;

        public TempDataRepository(INHSessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        public void Insert(TempData.TempData obj)
        {
            String sql = @"INSERT INTO tempData
           (tempName
           ,tempValue
           ,expireTemp
           ,creationDate)
            VALUES
           (:tempName
           ,:tempValue
           ,:expireTemp
           ,:creationDate)";

            // No transaction is opened here, so the insert runs under whatever transaction the
            // current session already has, if any.
            var val = sessionContext.Current.CreateSQLQuery(sql)
                .SetParameter( "tempName", obj.Name)
                .SetParameter("tempValue", obj.Value)
                .SetParameter("expireTemp", obj.ExpireTemp)
                .SetParameter("creationDate", obj.CreationDate)
                .ExecuteUpdate();

            Logger.Debug("Result: {0}", val);
        }
    }
}
