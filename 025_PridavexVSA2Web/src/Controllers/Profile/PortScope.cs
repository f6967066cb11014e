/*
 * Three port scopes to choose from: Fast, Top1000 or Manual.
 */
namespace Pridavex.VSA2.Web.Controllers.Profile
{
    public enum PortScope
    {
        Fast, Top1000, Manual
    }
}
