// Stand-in for Topshelf 1.x: a configured service as the runner starts and stops it.
namespace Topshelf.Configuration
{
    internal interface IHostedService
    {
        void Start();

        void Stop();
    }
}
