/*
 * Declares URL building, either from a controller and action pair or from a relative URL.
 */
namespace Pridavex.VSA2.Web.Modules
{
    public interface ISiteContext
    {
        string GetUrl(string controller, string action);
        string GetUrl(string relUrl);
    }
}
