using Castle.MonoRail.Framework;
using Newtonsoft.Json;

namespace Pridavex.VSA2.Commons.ExtJSHelpers
{
    /// <summary>
    /// Writes an ExtJS JSON store whose configuration (url, root, fields, ...) are the component's parameters.
    /// </summary>
    public class ExtStoreComponent : ViewComponent
    {
        public override void Render()
        {
            RenderText(string.Format("new Ext.data.JsonStore({0});", JsonConvert.SerializeObject(ComponentParams)));
        }
    }
}
