namespace Pridavex.VSA2.Model.Targets
{
    /// <summary>
    /// A graph of one device component over a duration (minutes).
    /// </summary>
    public class ChartDefinition
    {
        public virtual long Id { get; set; }
        public virtual DeviceComponent DeviceComponent { get; set; }
        public virtual string Title { get; set; }
        public virtual string YLegend { get; set; }
        public virtual int ChartDuration { get; set; }
    }
}
