// Stand-in for Castle MonoRail 2.x: base of a reusable piece of markup; Render writes it to the response.
// (The plain view engine here does not call components from templates.)
using System.Collections;

namespace Castle.MonoRail.Framework
{
    public abstract class ViewComponent
    {
        public IEngineContext Context { get; private set; }
        public IDictionary ComponentParams { get; private set; }

        public IDictionary PropertyBag
        {
            get { return Context.CurrentControllerContext.PropertyBag; }
        }

        public void Init(IEngineContext engineContext, IDictionary componentParams)
        {
            Context = engineContext;
            ComponentParams = componentParams ?? new Hashtable();
            Initialize();
        }

        public virtual void Initialize()
        {
        }

        public virtual void Render()
        {
        }

        public void RenderText(string text)
        {
            Context.Response.Write(text);
        }
    }
}
