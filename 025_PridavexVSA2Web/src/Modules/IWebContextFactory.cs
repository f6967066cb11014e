/*
 * Declares creation of a WebVSAContext for the current web request.
 */
namespace Pridavex.VSA2.Web.Modules
{
    public interface IWebContextFactory
    {
        WebVSAContext Create();
    }
}
