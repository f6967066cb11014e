/*
 * Outcomes of a threat found by a user scan, coded 0 and 112 to 115.
 */
namespace Pridavex.Model.Antivirus
{
    public enum UserScanThreatDetectedActionResult
    {
        ThreatUnknown = 0,
        ThreatCleaned = 112,
        ThreatMoved = 113,
        ThreatDeleted = 114,
        ThreatStateUnknown = 115,
    }
}
