namespace Pridavex.VSA2.Commons.Views
{
    /// <summary>
    /// A columnset (a named view of an item context) as the client lists it.
    /// </summary>
    public class ColumnsetDTO
    {
        public string Name { get; set; }
        public ColumnsetPropertyDTO[] Properties { get; set; }
    }
}
