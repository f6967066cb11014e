namespace Pridavex.VSA2.Web.Controllers.Dashboards
{
    /// <summary>
    /// A part a dashboard can show, found by its reference id.
    /// </summary>
    public class PartDefinition
    {
        public string ReferenceId { get; set; }
        public string Title { get; set; }
    }
}
