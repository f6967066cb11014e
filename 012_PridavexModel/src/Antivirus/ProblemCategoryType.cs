namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// The order is very important. It must correspond to the 
    /// arraylist ProblemCategoryType.GetList().
    /// Also it's the ID of the entities.
    /// </summary>
    public enum ProblemCategoryType
    {
        /// <summary>
        /// Each value is the entity ID, so renumbering breaks stored rows.
        /// </summary>
        Virus = 0,
        AdwareSpyware = 1,
        Security = 2,
        Commercial = 3,
    }
}
