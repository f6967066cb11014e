namespace Pridavex.VSA2.Commons.IoCHelpers
{
    /// <summary>
    /// Registered by the service and the web; no caller asks anything of it yet.
    /// </summary>
    public class DependencyResolver
    {
    }
}
