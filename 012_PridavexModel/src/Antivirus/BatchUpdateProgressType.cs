namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// The order of this status is very important because
    /// the ws handling engine sends an integer ordered based on this
    /// structure. It's not standard. It's specific to AV.
    /// Also, the order here corresponds to the order
    /// in the lookup table / entity object.
    /// </summary>
    public enum BatchUpdateProgressType
    {
        /// <summary>
        /// The engine sends these as integers and the table uses the same order, so do not insert
        /// members in the middle.
        /// </summary>
        NotStarted = 0,
        CheckingRSS = 1,
        CheckingManifest = 2,
        PullingDownFiles = 3,
        Complete = 4,
        Failed = 5,
    }
}
