/*
 * Reads domain items and their translations for one partition from dbo.domainItems, left-joined to
 * dbo.domainItemLangs for a chosen language. Each public lookup first runs a COUNT query through a
 * private existence check and throws a plain Exception if that check fails. It then runs a SELECT
 * through ADOGateway.FillDataTable and copies each row's columns into DomainItem objects,
 * converting every value through ToString.
 */
namespace Pridavex.Commons.Utility.Globalization.Repository
{
    using System;
    using System.Collections.ObjectModel;
    using Pridavex.Commons.DataAccess.ADO;
    using Pridavex.Commons.Utility.Globalization.Domain;
    using System.Collections.Generic;
    using System.Data;


    internal class DomainItemService
    {
        /// <summary>
        /// Throws unless exactly one matching item exists. If the later SELECT still returns
        /// something other than one row, the DomainItem comes back with default property values.
        /// </summary>
        internal static DomainItem GetDomainItem(string domainRef, string itemRef, decimal partitionId, int langId)
        {
            if (!DomainItemExists(domainRef, itemRef, partitionId))
            {
                string msg = string.Format("Domain item does not exist for: domainRef={0}, itemRef={1}, partitionId={2}", domainRef, itemRef, partitionId);
                throw new Exception(msg);
            }

            var domainItem = new DomainItem();

            // The language and partition tests sit in the ON clause, not in WHERE, so items
            // without a translation still appear. ISNULL then falls back to the base value: an
            // item with value "Yes" and no row for langId 2 yields langValue "Yes".
            string cmdTxt = "SELECT i.domainRef, i.sequenceNo, i.ref, i.value, ISNULL(l.value, i.value) as langValue " +
                            "FROM dbo.domainItems i LEFT OUTER JOIN dbo.domainItemLangs l " +
                              "ON i.id = l.itemFK AND i.partitionId = l.partitionId AND l.partitionid = @partitionId AND l.langId = @langId " +
                            "WHERE i.domainRef = @domainRef AND i.ref = @itemRef AND i.partitionId = @partitionId";

            // The string parameters are declared with size 32, matching the width used by both
            // existence checks.
            var parms = new[]
			{
				ADOGateway.CreateParameter("@domainRef", DbType.String, 32, domainRef),
				ADOGateway.CreateParameter("@itemRef", DbType.String, 32, itemRef),
				ADOGateway.CreateParameter("@partitionId", DbType.Decimal, partitionId),
				ADOGateway.CreateParameter("@langId", DbType.Int32, langId)
			};

            using (DataTable table = ADOGateway.FillDataTable(cmdTxt, parms))
            {
                if (table.Rows.Count == 1)
                {
                    DataRow row = table.Rows[0];

                    domainItem.DomainRef = row["domainRef"].ToString();
                    // sequenceNo is parsed from its string form, so a DBNull becomes an empty
                    // string and Convert.ToInt32 throws FormatException.
                    domainItem.SequenceNumber = Convert.ToInt32(row["sequenceNo"].ToString());
                    domainItem.ItemRef = row["ref"].ToString();
                    domainItem.ItemValue = row["value"].ToString();
                    domainItem.TranslatedItemValue = row["langValue"].ToString();
                }
            }

            return domainItem;
        }

        /// <summary>
        /// Returns every item of the domain in the partition, ordered by sequence number, and
        /// throws when the domain has no items at all.
        /// </summary>
        internal static IEnumerable<DomainItem> GetDomainItems(string domainRef, decimal partitionId, int langId)
        {
            if (!DomainItemsExist(domainRef, partitionId))
            {
                string msg = string.Format("Domain items do not exist for: domainRef={0}, partitionId={1}", domainRef, partitionId);
                throw new Exception(msg);
            }

            Collection<DomainItem> domainItems = new Collection<DomainItem>();

            // Same projection and translation fallback as the single-item query, without the item
            // filter; ORDER BY fixes the order in which items are added to the collection.
            string cmdTxt = "SELECT i.domainRef, i.sequenceNo, i.ref, i.value, ISNULL(l.value, i.value) as langValue " +
                            "FROM dbo.domainItems i LEFT OUTER JOIN dbo.domainItemLangs l " +
                              "ON i.id = l.itemFK AND i.partitionId = l.partitionId AND l.partitionid = @partitionId AND l.langId = @langId " +
                            "WHERE i.domainRef = @domainRef AND i.partitionId = @partitionId " +
                            "ORDER BY i.sequenceNo";

            var parms = new[]
			{
				ADOGateway.CreateParameter("@domainRef", DbType.String, 32, domainRef),
				ADOGateway.CreateParameter("@partitionId", DbType.Decimal, partitionId),
				ADOGateway.CreateParameter("@langId", DbType.Int32, langId)
			};

            using (DataTable table = ADOGateway.FillDataTable(cmdTxt, parms))
            {
                if (table.Rows.Count > 0)
                {
                    DomainItem domainItem;

                    foreach(DataRow row in table.Rows)
                    {
                        domainItem = new DomainItem
                        {
                            DomainRef = row["domainRef"].ToString(),
                            SequenceNumber = Convert.ToInt32(row["sequenceNo"].ToString()),
                            ItemRef = row["ref"].ToString(),
                            ItemValue = row["value"].ToString(),
                            TranslatedItemValue = row["langValue"].ToString()
                        };

                        domainItems.Add(domainItem);
                    }
                }
            }

            // If the SELECT finds no rows after the existence check passed, an empty collection is
            // returned rather than an exception.
            return domainItems;
        }

        /// <summary>
        /// Returns true only for a count of exactly one, so duplicate rows for the same domain,
        /// item and partition make GetDomainItem throw just as a missing item does.
        /// </summary>
        private static bool DomainItemExists(string domainRef, string itemRef, decimal partitionId)
        {
            string cmdTxt = "SELECT COUNT(*) AS numItems " +
                            "FROM dbo.domainItems " +
                            "WHERE domainRef = @domainRef AND ref = @itemRef AND partitionId = @partitionId";

            var parms = new[]
			{
				ADOGateway.CreateParameter("@domainRef", DbType.String, 32, domainRef),
				ADOGateway.CreateParameter("@itemRef", DbType.String, 32, itemRef),
				ADOGateway.CreateParameter("@partitionId", DbType.Decimal, partitionId)
			};

            int itemCount = ADOGateway.ExecuteScalarInt(cmdTxt, parms);

            return itemCount == 1;
        }


        /// <summary>
        /// Any positive count passes, so a domain with a single item is enough for GetDomainItems
        /// to proceed.
        /// </summary>
        private static bool DomainItemsExist(string domainRef, decimal partitionId)
        {
            string cmdTxt = "SELECT COUNT(*) AS numItems " +
                            "FROM dbo.domainItems " +
                            "WHERE domainRef = @domainRef AND partitionid = @partitionId";

            var parms = new[]
			{
				ADOGateway.CreateParameter("@domainRef", DbType.String, 32, domainRef),
				ADOGateway.CreateParameter("@partitionId", DbType.Decimal, partitionId)
			};

            int itemCount = ADOGateway.ExecuteScalarInt(cmdTxt, parms);

            return itemCount > 0;
        }
    }
}
