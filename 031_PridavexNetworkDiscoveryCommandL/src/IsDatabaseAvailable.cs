/*
 * Implements IsDatabaseAvailable by printing whether VSADatabaseChecker reports the database as
 * available.
 */
using System;
using Pridavex.Commons.DataAccess.ADO;
using Pridavex.VSA2.AppServices.VSA;

namespace Pridavex.NetworkDiscovery.CommandLineUtility
{
    public class IsDatabaseAvailable : ICommandPlugin
    {
        public int Execute(String[] args)
        {
            bool result = VSADatabaseChecker.IsDatabaseAvailable();
            string yesOrNo = result ? "is" : "is not";
            Console.WriteLine("Database {0} available", yesOrNo);
            // The exit code is 0 either way. A caller must read the printed text, not the exit
            // code, to learn the result.
            return 0;
        }

        public void PrintUsage()
        {
            Console.WriteLine("kndutil.exe IsDatabaseAvailable\nCheck for ksubscribers database.");
        }


        public string CommandKey
        {
            get
            {
                return "IsDatabaseAvailable";
            }
        }
    }

}
