/*
 * Action outcomes for a detected threat. Codes 100 to 104 report removal or cleaning, and codes
 * 500 to 502 report failures.
 */
namespace Pridavex.Model.Antivirus
{
    public enum ThreatDetectedActionResult
    {
        RootKitThreatRemoved = 100,
        ThreatCleaned = 101,
        RegistryThreatRemoved = 102,
        ThreatMovedToVault = 103,
        ThreatDeleted = 104,
        FailedToRemoveRootkitThreat = 500,
        FailedToHealThreat = 501,
        NotCleanedNoActionPending = 502,
    }
}
