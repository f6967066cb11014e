namespace Pridavex.VSA2.Model.Targets
{
    public class LegacyAgent
    {
        public virtual decimal Id { get; set; }
    }
}
