using System.Collections.Generic;
using Pridavex.AppFoundation.Presentation;

namespace Pridavex.AppFoundation.Common
{
    /// <summary>
    /// The fields a dialog shows, as its layout defines them.
    /// </summary>
    public class ViewControlCollection : List<ViewField>
    {
        /// <summary>
        /// The named control of type T, or null when the dialog has none.
        /// </summary>
        public T Find<T>(string name) where T : ViewField
        {
            return Find(c => c.Name == name) as T;
        }
    }
}
