namespace Pridavex.VSA2.Web.Controllers.Graph
{
    /// <summary>
    /// A chart the page asks for: a chart definition ("database") or a device's uptime ("uptime").
    /// </summary>
    public class ChartRequestDTO
    {
        public long Id { get; set; }
        public string ChartSource { get; set; }
    }
}
