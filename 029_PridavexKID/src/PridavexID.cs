/*
 * Holds the year, day, server, session and millisecond parts of an identifier as numbers and
 * renders them as fixed-width digit strings. The parameterless constructor stamps the local clock
 * into year, day of year and milliseconds since midnight, while the string constructors split a
 * 15- or 26-character identifier at fixed offsets through the string property setters. Format and
 * ToDecimal join the parts back: the long layout is year(4), day(3), server(3), session(8),
 * milliseconds(8), and the Effective layout keeps year and day but puts the fixed EFFID_MSEC
 * digits in place of the milliseconds. Format and ToString both store their output in sID.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;


namespace Pridavex.KID {
    public class PridavexID {
        public enum IdTypes {
            Effective,
            Partition,
            Transaction,
            Random,
            Unique,
            Unknown
        }
        
        public IdTypes eType;
        public Int64 lYear;
        public Int64 lDays;
        public Int64 lSrvr;
        public Int64 lSesn;
        public Int64 lMSec;
        public Int64 lTick;
        public decimal dID;
        public string sID;
        public string sOld;
        public const string CLASSID = "PridavexID";
        public const string INVALID_LENGTH = "Ignoring sKID - must be either 15 or 26 chars in length";
        public static readonly Int64 DAYS_MAX = 365;
        public static readonly Int64 YEAR_MAX = 9999;
        /// <summary>
        /// 86399999 is one less than the 86,400,000 milliseconds in a day, the largest value
        /// Initialize can put in lMSec.
        /// </summary>
        public static readonly Int64 MSEC_MAX = 86399999;
        public static readonly string EFFID_MSEC = "86399999";
        /// <summary>
        /// The digits are YEAR_MAX, DAYS_MAX and MSEC_MAX written one after another: 9999, 365,
        /// 86399999.
        /// </summary>
        public static readonly decimal EFFID_MAX = 999936586399999 ;	// Arithmetic overflow
        public static readonly decimal EFFID_NILL = 999999999999999 ;	// Null
        public static readonly decimal NILL_FKEY = 99999999999999999999999999m ;	// Null Foreign Key
        protected void Initialize() {
            DateTime Now = DateTime.Now;
 
            lYear = Now.Year;
            lDays = Now.DayOfYear;

            // Subtracting midnight of the same day leaves the time of day, and truncation drops
            // fractions, so 12:00:00.5 gives 43200000.
            TimeSpan diff = Now.Subtract(DateTime.Today);
            lMSec = (Int64)Math.Truncate(diff.TotalMilliseconds);
        }
        public PridavexID () {
            eType = IdTypes.Unknown;
            lSrvr = 0;
            lSesn = 0;
            lTick = 0;
            dID = 0;
            sID = null;
            sOld = "";
            Initialize();
        }
        public PridavexID (IdTypes eIdType) {
            sOld = "";
            eType = eIdType;
            // A Transaction id starts with the largest milliseconds value, the same digits the
            // Effective layout uses.
            if (eType.Equals(IdTypes.Transaction))
                MSec = EFFID_MSEC;
        }
        public PridavexID (string sKID) {
            sOld = sKID;

            long l = sKID.Length;
            // Offsets follow the Format layout: for 15 characters, 0-3 year, 4-6 day, 7-14
            // milliseconds; for 26, server at 7-9, session at 10-17, milliseconds at 18-25. Any
            // other length sets nothing, so eType keeps its default, Effective, and every number
            // stays zero. The setters use Int64.Parse, so a non-digit part throws FormatException.
            if (l.Equals(15)) {
                eType = IdTypes.Effective;
                Year = sKID.Substring(0, 4);
                Days = sKID.Substring(4, 3);
                MSec = sKID.Substring(7, 8);
            } else if (sKID.Length.Equals(26)) {
                eType = IdTypes.Unknown;
                Year = sKID.Substring(0, 4);
                Days = sKID.Substring(4, 3);
                Server = sKID.Substring(7, 3);
                Session = sKID.Substring(10, 8);
                MSec = sKID.Substring(18, 8);
            }

        }
        public PridavexID (IdTypes eIdType, string sKID) {
            sOld = sKID;

            eType = eIdType;
            // Only an Effective id of 15 characters takes the short split; a 26-character text is
            // split into all five parts whatever type was passed, and the passed type is kept.
            if (eType.Equals(IdTypes.Effective)) {
                long l = sKID.Length;
                if (l.Equals(15)) {
                    Year = sKID.Substring(0, 4);
                    Days = sKID.Substring(4, 3);
                    MSec = sKID.Substring(7, 8);
                    return;
                }
            }
            if (sKID.Length.Equals(26)) {
                Year = sKID.Substring(0, 4);
                Days = sKID.Substring(4, 3);
                Server = sKID.Substring(7, 3);
                Session = sKID.Substring(10, 8);
                MSec = sKID.Substring(18, 8);
            }

        }
        public decimal Temporal {
            get {
                string sTemporal = string.Format("{0}{1}{2}", Year, Days, MSec);
                // The leading "0" does not change the value; for day 45 and 5000 ms the digits are
                // the year, "045" and "00005000", a 15-digit number.
                return decimal.Parse("0" + sTemporal);
            }
            set {
                lMSec = lMSec + 1;
            }
        }
        public decimal ToDecimal() {
            return decimal.Parse("0" + Format());
        }
        public decimal ToDecimal(IdTypes eIdType) {
            return decimal.Parse("0" + Format(eIdType));
        }
        public string Format() {
            return Format(eType);
        }
        /// <summary>
        /// Random, Unknown and every type without its own case, such as Transaction and Unique,
        /// share the 26-digit layout; server 7, session 123 and 5000 ms append "007", "00000123"
        /// and "00005000" after year and day.
        /// </summary>
        public string Format(IdTypes eIdType) {
            sID = "";
            switch (eIdType) {
                case IdTypes.Random:
                case IdTypes.Unknown:
                    sID = string.Format("{0}{1}{2}{3}{4}", Year, Days, Server, Session, MSec);
                    break;
                case IdTypes.Effective:
                    sID = string.Format("{0}{1}{2}", Year, Days, EFFID_MSEC);
                    break;
                default:
                    sID = string.Format("{0}{1}{2}{3}{4}", Year, Days, Server, Session, MSec);
                    break;
            }
            return sID;
        }
        public override string ToString() {
            return ToString(eType);
        }
        public string ToString(IdTypes eIdType) {
            sID = eType.ToString() + "=";
            // Effective and the default case separate parts with "-", while Random and Unknown
            // print the digits run together after the type name and "=".
            switch (eType) {
                case IdTypes.Random:
                case IdTypes.Unknown:
                    sID = sID + string.Format("{0}{1}{2}{3}{4}", Year, Days, Server, Session, MSec);
                    break;
                case IdTypes.Effective:
                    sID = sID + string.Format("{0}-{1}-{2}", Year, Days, EFFID_MSEC);
                    break;
                default:
                    sID = sID + string.Format("{0}-{1}-{2}-{3}-{4}", Year, Days, Server, Session, MSec);
                    break;
            }
            return sID;
        }
        public decimal EffectiveId {
            get {
                return ToDecimal(IdTypes.Effective);
            }
        }
        public decimal PartitionId {
            get {
                return ToDecimal(IdTypes.Partition);
            }
        }
        public decimal TransactionId {
            get {
                return ToDecimal(IdTypes.Transaction);
            }
        }
        public decimal RandomId {
            get {
                return ToDecimal(IdTypes.Random);
            }
        }
        public decimal UniqueId {
            get {
                return ToDecimal(IdTypes.Unique);
            }
        }
        public string Year {
            get {
                // Each getter pads with zeros to a fixed width, and those widths are the offsets
                // the string constructors read back.
                return lYear.ToString("0000");
            }
            set {
                lYear = Int64.Parse(value);
            }
        }
        public string Days {
            get {
                return lDays.ToString("000");
            }
            set {
                lDays = Int64.Parse(value);
            }
        }
        public string Server {
            get {
                return lSrvr.ToString("000");
            }
            set {
                lSrvr = Int64.Parse(value);
            }
        }
        public string Session {
            get {
                return lSesn.ToString("00000000");
            }
            set {
                lSesn = Int64.Parse(value);
            }
        }
        public string MSec {
            get {
                return lMSec.ToString("00000000");
            }
            set {
                lMSec = Int64.Parse(value);
            }
        }
        public string Type {
            get {
                return eType.ToString();
            }
            set {
                // Enum.Parse here matches names case-sensitively and throws ArgumentException for
                // a name that is not in IdTypes.
                eType = (IdTypes)Enum.Parse(typeof(IdTypes), value);
            }
        }
    } // public class PridavexID
} // namespace Pridavex.KID
