/*
 * Monitor states. Enabled and NotVerified alias On and Unverified, and the numbers jump from 6 to
 * Unsure (9).
 */
namespace Pridavex.Model.Antivirus
{
    public enum MonitorStatusType
    {
        Off = 0,
        On = 1,
        Error = 2,
        Partial = 3,
        NotInstalled = 4,
        Unverified = 5,
        Unknown = 6,
        Enabled = On,
        NotVerified = Unverified,
        Unsure = 9,
    }
}
