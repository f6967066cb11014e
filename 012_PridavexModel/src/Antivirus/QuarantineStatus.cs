/*
 * Quarantine filter values. The upper-case names alias Quarantined and NonQuarantined.
 */
namespace Pridavex.Model.Antivirus
{
    public enum QuarantineStatus
    {
        Quarantined = 0,
        NonQuarantined = 1,
        Both = 2,
        IN_QUARANTINE = Quarantined,
        NOT_IN_QUARANTINE = NonQuarantined,
    }
}
