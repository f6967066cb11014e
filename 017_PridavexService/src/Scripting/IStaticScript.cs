using Pridavex.Model.Scripting;
using Pridavex.Model.Scripting.Builder;

namespace Pridavex.Service.Scripting {
    /// <summary>
    /// This is the interface your class must implement to provide 
    /// data for the executor.
    /// </summary>
    public interface IStaticScript {

        /// <summary>
        /// This method is used to create a script at runtime.
        /// </summary>
        /// <param name="root">The root node.</param>
        void Generate(BuildRoot root);
    }
}
