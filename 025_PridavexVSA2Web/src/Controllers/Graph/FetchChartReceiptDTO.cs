namespace Pridavex.VSA2.Web.Controllers.Graph
{
    /// <summary>
    /// Where the requested chart's image will be, and the request id to poll for it.
    /// </summary>
    public class FetchChartReceiptDTO
    {
        public long Id { get; set; }
        public string ChartSource { get; set; }
        public string Url { get; set; }
        public string RequestId { get; set; }
    }
}
