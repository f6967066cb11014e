// Stand-in for Castle MonoRail 2.x: a controller the .rails handler runs for one request.
namespace Castle.MonoRail.Framework
{
    public interface IController
    {
        void Process(IEngineContext engineContext, IControllerContext controllerContext);
    }
}
