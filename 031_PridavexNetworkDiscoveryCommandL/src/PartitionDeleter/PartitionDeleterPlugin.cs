/*
 * Registers DeletePartition and forwards the whole argument array to Partition.Delete, so the id
 * stays at args[1] after the command key.
 */
using System;
using Pridavex.Commons.DataAccess.ADO;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.PartitionDeleter
{
    public class PartitionDeleterPlugin : ICommandPlugin
    {
        public int Execute(string[] args)
        {
            Partition.Delete(args);
            // Returns 0 once the procedure call returns; errors propagate as exceptions.
            return 0;
        }

        public void PrintUsage()
        {
            Console.WriteLine(@"Delete a partition from the advmon db schema.");
            Console.WriteLine("Usage:   KNDUtil DeletePartition <PartitionId>");
        }

        public string CommandKey
        {
            get { return "DeletePartition"; }
        }
    }
}
