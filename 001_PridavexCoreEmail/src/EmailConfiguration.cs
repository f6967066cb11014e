/*
 * Holds one emailConfigure row, read by column position in the order of EmailDaemonCore's SELECT:
 * host, port, user, password, purge cycle, partition and SSL flag.
 */
using System;
using System.Text;
using System.Data.SqlClient;

namespace Pridavex.Core.Email
{
    class EmailConfiguration
    {
        public readonly string HostName;
        public readonly int Port;
        public readonly string UserName;
        public readonly string Password;
        public readonly DateTime? PurgeTime;
        public readonly decimal PartitionID;
        public readonly bool? useSsl;

        public EmailConfiguration(SqlDataReader reader)
        {
            HostName = reader.GetString(0);
            int ord;
            if (!reader.IsDBNull(1))
                Port = reader.GetInt32(1);

            if (!reader.IsDBNull(2))
                UserName = reader.GetString(2);

            if (!reader.IsDBNull(3))
                Password = reader.GetString(3);

            if (!reader.IsDBNull(4))
            {
                ord = reader.GetInt32(4);
                // The cutoff is fixed when the row is read. A purge cycle of 30 gives the moment
                // 30 days before loading.
                PurgeTime = DateTime.Now.Subtract(TimeSpan.FromDays(ord));
            }

            PartitionID = reader.GetDecimal(5);

            // Only "Y" gives true and any other text gives false. NULL leaves the flag null.
            if (!reader.IsDBNull(6))
                useSsl = (reader.GetString(6) == "Y");
        }
    }
}
