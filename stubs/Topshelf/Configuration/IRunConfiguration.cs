// Stand-in for Topshelf 1.x: a finished runner configuration, handed to Runner.Host.
namespace Topshelf.Configuration
{
    public interface IRunConfiguration
    {
    }
}
