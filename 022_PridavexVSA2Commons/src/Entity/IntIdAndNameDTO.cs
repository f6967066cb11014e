namespace Pridavex.VSA2.Commons.Entity
{
    public class IntIdAndNameDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
