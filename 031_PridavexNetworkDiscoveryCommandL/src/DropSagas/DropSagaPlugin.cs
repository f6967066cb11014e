/*
 * Implements DropSagas by deleting every row from advmon.InstallationSagas with one unfiltered
 * DELETE statement. Command-line arguments are ignored.
 */
using System;
using Pridavex.Commons.DataAccess.ADO;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.DropSagas
{
    public class DropSagaPlugin : ICommandPlugin
    {
        public int Execute(String[] args)
        {
            Console.WriteLine("Deleting All Rows from advmon.InstallationSagas");
            string sqlScript = @"delete from [advmon].[InstallationSagas]";
            // There is no WHERE clause and no prompt, so all rows go in a single call.
            ADOGateway.ExecuteNonQuery(sqlScript);
            return 0;
        }

        public void PrintUsage()
        {
            Console.WriteLine("kndutil.exe DropSagas - Drops all collector installation sagas from the database.");
        }

        public string CommandKey
        {
            get
            {
                return "DropSagas";
            }
        }
    }

}
