/*
 * Supplies fixed names for bulk queries through static read-only properties. Each one returns a
 * string literal equal to its own property name; for example, ScanForTamperedLicenses returns
 * "ScanForTamperedLicenses". The class holds no state and needs no instance or call order.
 */
namespace Pridavex.Model.Query
{
    /// <summary>
    /// This class holds constants for bulk queries we want to keep track of
    /// </summary>
    public class Queries
    {
        /// <summary>
        /// These are getters returning literals rather than const fields, so the text is read at
        /// run time instead of being copied into callers at compile time. The literal still has to
        /// be edited by hand if the property is renamed.
        /// </summary>
        public static string GetMaxSignatureVersion
        {
            get
            {
                return "GetMaxSignatureVersion";
            }
        }

        public static string ScanForTamperedLicenses
        {
            get
            {
                return "ScanForTamperedLicenses";
            }
        }

        public static string InstallPendingAgentsMissingJobs
        {
            get
            {
                return "InstallPendingAgentsMissingJobs";
            }
        }

        public static string TotalLicensesUsed
        {
            get
            {
                return "TotalLicensesUsed";
            }
        }

        public static string TotalLicensesReapplicable
        {
            get
            {
                return "TotalLicensesReapplicable";
            }
        }

        public static string TotalLicensesReturnable
        {
            get
            {
                return "TotalLicensesReturnable";
            }
        }

        /// <summary>
        /// Each value is only a key. The query it labels is not defined in this class.
        /// </summary>
        public static string TotalLicensesFresh
        {
            get
            {
                return "TotalLicensesFresh";
            }
        }

        public static string ScanForRemovedAgents
        {
            get
            {
                return "ScanForRemovedAgents";
            }
        }

        public static string OutOfDateAVFeaturesWithoutUpdateJobs
        {
            get
            {
                return "OutOfDateAVFeaturesWithoutUpdateJobs";
            }
        }

        public static string AgentsWithProfileWrongVersion
        {
            get
            {
                return "AgentsWithProfileWrongVersion";
            }
        }

        public static string AgentsWithExtendedLicenses
        {
            get
            {
                return "AgentsWithExtendedLicenses";
            }
        }
    }
}
