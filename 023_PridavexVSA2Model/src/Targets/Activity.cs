namespace Pridavex.VSA2.Model.Targets
{
    /// <summary>
    /// What a collector is doing right now.
    /// </summary>
    public class Activity
    {
        public virtual string Name { get; set; }
        public virtual string Phase { get; set; }
        public virtual string Target { get; set; }
        public virtual decimal PercentageComplete { get; set; }
        public virtual string Info { get; set; }
    }
}
