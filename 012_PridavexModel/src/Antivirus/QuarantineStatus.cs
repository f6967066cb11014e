namespace Pridavex.Model.Antivirus
{
    public enum QuarantineStatus
    {
        /// <summary>
        /// Both is a filter value and not a state.
        /// </summary>
        Quarantined = 0,
        NonQuarantined = 1,
        Both = 2,
    }
}
