namespace Pridavex.VSA2.Commons.Nav
{
    /// <summary>
    /// Publishes the navigation request to the modules that add to the navigation tree (the web's callers
    /// give it its members; the discovery service only registers it).
    /// </summary>
    public class NavRequestPublisher
    {
    }
}
