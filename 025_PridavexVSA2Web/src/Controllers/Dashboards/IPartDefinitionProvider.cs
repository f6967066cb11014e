/*
 * Declares a source that returns its dashboard part definitions as an array.
 */
namespace Pridavex.VSA2.Web.Controllers.Dashboards
{
    public interface IPartDefinitionProvider
    {
        PartDefinition[] GetDefinitions();
    }
}
