// Stand-in for Topshelf 1.x: what BeforeStartingServices is handed.
namespace Topshelf.Internal
{
    public interface IServiceCoordinator
    {
    }
}
