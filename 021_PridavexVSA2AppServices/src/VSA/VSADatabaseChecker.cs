/*
 * Polls the database server for the ksubscribers database, retrying up to ten times with
 * six-second pauses between checks.
 */
using System;
using System.Threading;
using Pridavex.Commons.DataAccess.ADO;

namespace Pridavex.VSA2.AppServices.VSA
{
    public static class VSADatabaseChecker
    {
        public static bool IsDatabaseAvailable()
        {
            int attempts = 10;
            bool result = false;
            while (attempts > 0 && result == false)
            {
                result = IsDatabaseAvailableYet();
                // The pause follows every failed attempt, including the tenth, so a database that
                // never appears costs about 60 seconds plus query time before false is returned.
                if (!result) Thread.Sleep(6.Seconds());
                attempts--;
            }

            return result;
        }

        private static bool  IsDatabaseAvailableYet()
        {
            bool result;
            try
            {
                // Returns true only if exactly one matching database is listed; any exception
                // during the query counts as not yet available.
                result = ADOGateway.ExecuteScalarInt(@"SELECT COUNT(*) FROM sys.databases WHERE name = 'ksubscribers'") == 1;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
    }

    internal static class IntExtensions
    {
        public static TimeSpan Seconds(this int number)
        {
            return TimeSpan.FromSeconds(number);
        }
    }
}
