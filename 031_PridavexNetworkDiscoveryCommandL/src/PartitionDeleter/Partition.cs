/*
 * Deletes one partition by calling advmon.DeletePartition, passing the id from args[1] as a
 * decimal parameter.
 */
using System;
using System.Data;
using Pridavex.Commons.DataAccess.ADO;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.PartitionDeleter
{
    public class Partition
    {
        public static void Delete(string[] args)
        {
            // Throws FormatException for non-numeric input, or IndexOutOfRangeException when the
            // id is missing, before the procedure is called.
            var partitionId = int.Parse(args[1]);
            Console.WriteLine("Deleting Partition {0}", partitionId);

            var dbParams = new[]
            {
                ADOGateway.CreateParameter("PartitionId", DbType.Decimal, partitionId)
            };

            Console.WriteLine("Executing Sproc: advmon.DeletePartition");
            ADOGateway.ExecuteNonQuerySProc("advmon.DeletePartition", dbParams);
        }
    }
}
