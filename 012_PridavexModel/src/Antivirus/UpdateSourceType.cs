namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// The update source type corresponds identically to 
    /// the entity table. Always does.
    /// </summary>
    public enum UpdateSourceType
    {
        /// <summary>
        /// The values equal the IDs in the entity table.
        /// </summary>
        KServer = 0,
        FileRepository = 1,
        CentralInternetSite = 2,
        AVServer = 3,
        LANServer = 4,
    }
}
