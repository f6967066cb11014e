namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Important. The order should correspond to the arraylist returned by GetList static method below.
    /// It should also correspond to the Id of the entities.
    /// </summary>
    public enum MailPluginType
    {
        /// <summary>
        /// The values equal the entity IDs.
        /// </summary>
        Personal = 0,
        Exchange = 1,
    }
}
