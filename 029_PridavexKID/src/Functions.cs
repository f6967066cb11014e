/*
 * Produces random digit strings and clock-based identifiers as SQL Server CLR functions. Every
 * random value comes from GenConditionedRandomNumber, which picks a number between the smallest
 * and largest values with the requested digit count and then replaces a trailing zero with a
 * nonzero digit. A 26-digit request is built from two 13-digit halves. GenerateKTranid and
 * GenerateKeffid join a four-digit year, a three-digit day of year and further fields into one
 * string, reading the local clock.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using Microsoft.SqlServer.Server;

namespace Pridavex.KID {
    public class Functions {
        private const string CLASSID = "Pridavex.KID.Functions";

        [SqlFunction(DataAccess = DataAccessKind.None, IsDeterministic = false)]
        public static string GenerateKid() {
            return GenerateRandomNumber(15);
        }
        [SqlFunction(DataAccess = DataAccessKind.None, IsDeterministic = false)]
        public static string GenerateServerId() {
            return GenerateRandomNumber(4);
        }
        [SqlFunction(DataAccess = DataAccessKind.None, IsDeterministic = false)]
        public static string GenerateRandomNumber(int NumberOfDigits) {
            //This is a special case function to handle a KTransaction ID (26 digits), which tables
            //may require when the initial scenario is PridavexEffective (15 digits is too short)
            if (NumberOfDigits == 26) {
                return GenConditionedRandomNumber26();
            }

            // Any count other than 26 goes straight through, so a request for 4 digits yields a
            // value from 1000 to 9999.
            return GenConditionedRandomNumber(NumberOfDigits);
        }

        private static string GenConditionedRandomNumber26() {
          return  GenConditionedRandomNumber(13) + GenConditionedRandomNumber(13);
        }

        private static string GenConditionedRandomNumber(int NumberOfDigits) {
            string min = "1";
            string max = "";

            // For 4 digits, min becomes "1000" and max "9999", so the bounds carry exactly
            // NumberOfDigits digits.
            min = min.PadRight(NumberOfDigits, '0');
            max = max.PadRight(NumberOfDigits, '9');

            double iMin = double.Parse(min);
            double iMax = double.Parse(max);

            //Uses an internal function, due to an issue using same result generates identical results
            //    for the following functions Generate KEffectiveId, KPartitionId, et al.
            string sRandom = GenerateRandomNumber(iMin, iMax);
            // A trailing zero is replaced by a random digit from 1 to 9, so 4730 becomes 473
            // followed by that digit and no value ends in 0.
            if (sRandom.EndsWith("0")) {
                string sTrimmedString = sRandom.Substring(0, sRandom.Length - 1);
                sRandom = sTrimmedString + GenerateRandomNumber(1, 9);
            }

            return sRandom;
        }

        private static string GenerateRandomNumber(double Min, double Max) {
            int seed = 0;
            byte[] seedBytes = new byte[4];
            RNGCryptoServiceProvider RNG = new RNGCryptoServiceProvider();
            RNG.GetNonZeroBytes(seedBytes);
            seed = (seedBytes[0] & 0x7F) << 24 |
                    seedBytes[1] << 16 |
                    seedBytes[2] << 8 |
                    seedBytes[3];

            double range = Max - Min;
            Random rand = new Random(seed);
            // NextDouble lies in [0, 1), so after rounding the value stays between Min and Max
            // inclusive.
            double iRandom = Min + (rand.NextDouble() * range);
            iRandom = Math.Round(iRandom);
            BitConverter.GetBytes(iRandom).ToString();

            return iRandom.ToString();
        }

        [SqlFunction(DataAccess = DataAccessKind.None, IsDeterministic = false)]
        public static string GenerateKTranid(string serverID, string sessionID) {
            // Padding and then taking the last three characters fixes the server part at three:
            // "7" becomes "007" and "1234" becomes "234".
            serverID = "000" + serverID;
            serverID = serverID.Substring(serverID.Length - 3, 3);
            if (string.IsNullOrEmpty(sessionID)) {
                sessionID = GenerateRandomNumber(8);
            }
            DateTime now = DateTime.Now;
            string yr = now.Year.ToString(), dy, rn;
            dy = "000" + now.DayOfYear.ToString();
            dy = dy.Substring(dy.Length - 3, 3);
            rn = GenerateRandomNumber(8);
            // With an eight-character session the result is 4 + 3 + 3 + 8 + 8 = 26 characters; a
            // supplied sessionID is not padded, so its length changes the total.
            return string.Format("{0}{1}{2}{3}{4}", yr, dy, serverID, sessionID, rn);
        }

        [SqlFunction(DataAccess = DataAccessKind.None, IsDeterministic = false)]
        public static string GenerateKeffid() {
            DateTime now = DateTime.Now;
            string yr, dy;

            yr = now.Year.ToString();
            dy = "000" + now.DayOfYear.ToString();
            dy = dy.Substring(dy.Length - 3, 3);
            // The fixed eight-digit EFFID_MSEC gives 4 + 3 + 8 = 15 characters; day 45, for
            // example, contributes "045" after the year.
            return string.Format("{0}{1}{2}", yr, dy, PridavexID.EFFID_MSEC);
        }
    }
}
