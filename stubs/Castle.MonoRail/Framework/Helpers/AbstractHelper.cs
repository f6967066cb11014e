// Stand-in for Castle MonoRail 2.x: base of the view helpers, holding the request's IEngineContext.
namespace Castle.MonoRail.Framework.Helpers
{
    public abstract class AbstractHelper
    {
        protected AbstractHelper()
        {
        }

        protected AbstractHelper(IEngineContext engineContext)
        {
            SetContext(engineContext);
        }

        public IEngineContext CurrentContext { get; private set; }

        public virtual void SetContext(IEngineContext engineContext)
        {
            CurrentContext = engineContext;
        }
    }
}
