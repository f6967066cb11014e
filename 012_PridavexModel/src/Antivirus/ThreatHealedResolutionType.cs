/*
 * How a healed threat was resolved, coded 100 to 103.
 */
namespace Pridavex.Model.Antivirus
{
    public enum ThreatHealedResolutionType
    {
        NotOnDisk = 100,
        Cleaned = 101,
        Quarantined = 102,
        Deleted = 103,
    }
}
