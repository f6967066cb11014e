namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// The order is very important. It must correspond to the 
    /// arraylist SourceType.GetList().
    /// Also, the ID corresponds to the table entity.
    /// </summary>
    public enum SourceType
    {
        /// <summary>
        /// Each value is the ID of the matching table row.
        /// </summary>
        Unknown = 0,
        Antivirus = 1,
        Antispy = 2,
        EmailServer = 3,
        PUP = 4,
    }
}
