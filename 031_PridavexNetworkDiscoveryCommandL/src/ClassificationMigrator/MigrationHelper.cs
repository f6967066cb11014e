/*
 * Checks whether a table exists in a given schema. It runs an INFORMATION_SCHEMA query through the
 * ADO gateway, and the query returns 1 or 0.
 */
using Pridavex.Commons.DataAccess.ADO;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.ClassificationMigrator
{
    public class MigrationHelper
    {
        public bool TableExists(string schema, string table)
        {
            string query = string.Format(@"IF (EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = '{0}' AND  TABLE_NAME = '{1}'))
                        BEGIN
	                        SELECT 1
                        END
                        ELSE BEGIN
                        	SELECT 0
                        END", EscapeLiteral(schema), EscapeLiteral(table));

            int result = ADOGateway.ExecuteScalarInt(query);
            // Only an exact 1 counts as existing.
            return result == 1;
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside the quoted SQL literal: a'b becomes a''b.
        /// A null value comes back as null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
