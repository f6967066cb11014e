using System.Text.RegularExpressions;

namespace Pridavex.Service.Scripting {
    /// <summary>
    /// Callback which matches a script name against a pattern.
    /// </summary>
    public interface IDynamicScriptCallbackHandler : IScriptCallbackHandler {
        /// <summary>
        /// Gets the matching pattern.
        /// </summary>
        /// <value>The matching pattern.</value>
        Regex MatchingPattern { get; }
    }
}
